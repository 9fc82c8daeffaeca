/*
 * Builds three currency item views from one prefab as children of this object, lays them out in a
 * row, and slides the bar in and then out again. Each property creates its item on first read, and
 * Awake reads all three, so all of them exist and are positioned once this object wakes. Show
 * moves the bar to UIFit.FitDeltaY, waits 2 seconds, moves it 70 units higher, then deactivates
 * it.
 */
using UnityEngine;

public class TopBarResourcesAddView : MonoBehaviour {

    [SerializeField] private GameObject PrefabCurrency;
    public GameObject boxWrapper;

    TopBarCurrencyItemView _dollar;
    TopBarCurrencyItemView _gold;
    TopBarCurrencyItemView _blackCoin;

    void Awake()
    {
        // Reading each property here is what creates that item; the x offsets are in this
        // transform's local space.
        dollar.transform.localPosition = new Vector3(-155f, 0, -1);
		gold.transform.localPosition = new Vector3(-50f, 0, -1);
		blackCoin.transform.localPosition = new Vector3(35f, 0, -1);
    }

    public TopBarCurrencyItemView dollar
    {
        get
        {
            // Unity's == null is also true for a destroyed object, so an item destroyed elsewhere
            // is rebuilt on the next read.
            if (_dollar == null)
            {
                _dollar = (Instantiate(PrefabCurrency) as GameObject).GetComponent<TopBarCurrencyItemView>();
                _dollar.transform.parent = transform;
                _dollar.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                _dollar.currencyType = Lantevan.JallaBex.Protocol.Common.AwardType.Dollor;
            }
            return _dollar;
        }
    }

    public TopBarCurrencyItemView gold
    {
        get
        {
            if (_gold == null)
            {
                _gold = (Instantiate(PrefabCurrency) as GameObject).GetComponent<TopBarCurrencyItemView>();
                _gold.transform.parent = transform;
                _gold.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                _gold.currencyType = Lantevan.JallaBex.Protocol.Common.AwardType.Gold;
            }
            return _gold;
        }
    }

    public TopBarCurrencyItemView blackCoin
    {
        get
        {
            if (_blackCoin == null)
            {
                _blackCoin = (Instantiate(PrefabCurrency) as GameObject).GetComponent<TopBarCurrencyItemView>();
                _blackCoin.transform.parent = transform;
                _blackCoin.transform.localScale = new Vector3(0.9f, 0.9f, 1);
                _blackCoin.currencyType = Lantevan.JallaBex.Protocol.Common.AwardType.IllegalCoin;
            }
            return _blackCoin;
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);

		float y = UIFit.FitDeltaY;
		
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", y, "time", 0.5f));
		// iTween finds OnHideComplete by this name string, so renaming that method stops the bar
		// from deactivating after it slides away.
		iTween.MoveTo(gameObject, iTween.Hash("islocal", true, "y", y + 70f, "delay", 2f, "time", 0.5f, "oncomplete", "OnHideComplete"));
    }

    private void OnHideComplete()
    {
        gameObject.SetActive(false);
    }

}
