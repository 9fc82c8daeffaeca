/*
 * Panel with a club member count label and a lazily created friend list. The clubFriendListView
 * getter instantiates the list prefab on first access, parents it under the panel at a fixed
 * offset and sets its fit height. Show activates the panel, shows the list (creating it if needed)
 * and then raises onShow.
 */
using System;
using UnityEngine;

public class ClubFriendPanelView : MonoBehaviour
{
    [SerializeField]
    private GameObject PrefabClubFriendList;

    [SerializeField]
    private NativeTextSprite _clubMemberTitle;
    [SerializeField]
    private NativeTextSprite _clubMember;

    private ClubFriendListView _clubFriendListView;
    public event Action onShow;

    public ClubFriendListView clubFriendListView
    {
        get
        {
            if(_clubFriendListView == null)
            {
                _clubFriendListView = (Instantiate(PrefabClubFriendList) as GameObject).GetComponent<ClubFriendListView>();
                _clubFriendListView.transform.parent = this.transform;
                _clubFriendListView.transform.localPosition = new Vector3(310, -30, -15);
                _clubFriendListView.GetComponent<UIFitForList>().occupySizeY = 104;
            }

            return _clubFriendListView;
        }
    }

    private void Awake()
    {
        _clubMemberTitle.text = StringConfig.GetString("LabeCLUBMEMBERS") + " :";
    }

    public void SetClubMember(int number, int capacity)
    {
        // Written as number/capacity; for example, 12 and 30 give "12/30".
        _clubMember.text = number + "/" + capacity;
    }

    public void Show()
    {
        gameObject.SetActive(true);
        clubFriendListView.Show();

        if (onShow != null)
        {
            onShow();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
