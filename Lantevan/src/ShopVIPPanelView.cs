/*
 * Builds the VIP shop panel: a large VIP card, a countdown view and one card per VIP package read
 * from VIPPackageController, laid out in a two-column grid. Awake creates everything and then
 * deactivates the panel, so it stays hidden until Show. VIPPackageController must already hold its
 * packages at that point. Buying goes through VIPPackageController.Buy, and VIP time updates from
 * UserProfile restart the countdown while the user has bought VIP.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.GameData;

public class ShopVIPPanelView : MonoBehaviour 
{
	[SerializeField]
	GameObject prefabVIPItemView; 

	[SerializeField]
	GameObject prefabBigVIPView;
	BigVIPView bigVIPView;

	[SerializeField]
	GameObject prefabShortTimeCountView;
	ShortTimeCountView shortTimeCountView;

	[SerializeField]
	TextureRegion[] imageRegionCardBg;

	void Awake()
	{
		//big vip card
		GameObject objBigVIP = (GameObject)Instantiate(prefabBigVIPView);
		bigVIPView = objBigVIP.GetComponent<BigVIPView>();
		bigVIPView.transform.parent = this.transform;
		bigVIPView.transform.localScale = new Vector3(1.35f, 1.35f, 1f);
		bigVIPView.transform.localPosition = new Vector3(303f, 128.5f ,-1);

		GameObject objShortTimeCount = (GameObject)Instantiate(prefabShortTimeCountView);
		shortTimeCountView = objShortTimeCount.GetComponent<ShortTimeCountView>();
		shortTimeCountView.transform.parent = this.transform;
		shortTimeCountView.transform.localScale = new Vector3(1f, 1f, 1f);
		shortTimeCountView.transform.localPosition = new Vector3(303f, 30f, -1f);

		this.gameObject.SetActive(false);

		for (int i = 0; i < VIPPackageController.PackagesCount; i++)
		{
			VipToolInfo serverTool = VIPPackageController.GetPackage(i);
			CreateShopVIPItem(serverTool, i);
		}

		UserProfile.delegateOnVIPEndTimeUpdate += OnVIPTimeUpdate;
	}

	void OnDestroy()
	{
		// Unsubscribes from the static event so it no longer calls into this destroyed panel.
		UserProfile.delegateOnVIPEndTimeUpdate -= OnVIPTimeUpdate;
	}

	void CreateShopVIPItem(VipToolInfo serverTool, int index)
	{
		GameObject obj = (GameObject)Instantiate(prefabVIPItemView);
		ShopVIPItemView shopVIPItem = obj.GetComponent<ShopVIPItemView>();
		shopVIPItem.transform.parent = this.transform;

		int row = index/2;
		int col = index%2;
		// Two columns: index 3 gives row 1, column 1, placed at (78, -100).
		shopVIPItem.transform.localPosition = new Vector3(-135 + 213 * col , 95 - 195 * row, -1);
		// imageRegionCardBg needs an entry for every package index.
		shopVIPItem.VIPCardImage = imageRegionCardBg[index];
		// Seconds become whole days by truncation: 259200 gives 3, and 129600 (1.5 days) gives 1.
		shopVIPItem.VIPDay = (int)System.TimeSpan.FromSeconds(serverTool.VipEffectTime).TotalDays;
		shopVIPItem.SetPrice(serverTool.PriceType, serverTool.Price);
		shopVIPItem.SetBuyEvent(()=> 
		{
			BuyVIPItem(serverTool);
		});
	}
	
	void OnVIPTimeUpdate(System.TimeSpan time)
	{
		// Without a purchase the countdown is left as it is.
		if (UserProfile.HasBought)
		{
			shortTimeCountView.gameObject.SetActive(true);
			shortTimeCountView.StartTimeCount(time, delegate()
			{
			});
		}
	}

	void BuyVIPItem(VipToolInfo serverTool)
	{
		VIPPackageController.Buy(serverTool);
	}

	public void Show()
	{
		this.gameObject.SetActive(true);
		bigVIPView.isVip = UserProfile.HasBought;

		if (UserProfile.HasBought)
		{
			shortTimeCountView.gameObject.SetActive(true);
			shortTimeCountView.StartTimeCount(UserProfile.VIPRemian,delegate()
			                                  {
			});
		}
		else
		{
			shortTimeCountView.gameObject.SetActive(false);
		}
	}

	public void Hide()
	{
		this.gameObject.SetActive(false);
	}
}
