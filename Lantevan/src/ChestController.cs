using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceBasic;

/// <summary>
/// Opens chests from the bag: the server rolls the contents, they go into the bag at once, and
/// the chest-open dialog turns them over as cards.
/// </summary>
public class ChestController
{
	/// <summary>
	/// One card of the open dialog: what it holds and how many; the main card is the chest's
	/// headline prize.
	/// </summary>
	public class ChestCard
	{
		public ChestBeanType type;
		public long compositeID;
		public int count;
		public bool isMain;
	}

	private static bool _isWaitForOpen;
	private static ChestOpenDialog _chestOpenDialog;

	/// <summary>
	/// True from the open request until its dialog is up.
	/// </summary>
	public static bool isWaitForOpen
	{
		get { return _isWaitForOpen; }
	}

	public static ChestOpenDialog chestOpenDialog
	{
		get { return _chestOpenDialog; }
	}

	public static void Open(BagController.BagChestItem chest)
	{
		if (_isWaitForOpen)
		{
			return;
		}
		_isWaitForOpen = true;
		DialogManager.ShowNetworking();
		DRNetwork.RequestOpenChest(chest.id, rsp =>
		{
			DialogManager.HideNetworking();
			UserProfile.gold = rsp.CurrentGold;
			UserProfile.dollor = rsp.CurrentDollar;
			BagController.ChangeChestItemCount(chest.id, -1);
			ChestOpenDialog dialog = ShowContents(rsp.Beans, true);
			dialog.chestType = chest.type;
			dialog.Show();
			_isWaitForOpen = false;
		});
	}

	/// <summary>
	/// Puts the contents into the bag and lays them out as the cards of the open dialog, which
	/// the caller shows; fromChest picks the chest or the package look.
	/// </summary>
	public static ChestOpenDialog ShowContents(List<ChestBean> beans, bool fromChest)
	{
		ChestOpenDialog dialog = DialogManager.LoadDialog<ChestOpenDialog>();
		dialog.Reset(fromChest);
		foreach (ChestBean bean in beans)
		{
			switch (bean.Type)
			{
				case ChestBeanType.Component:
					BagController.ChangeMaterialItemCount(bean.CompositeId, bean.Count);
					break;
				case ChestBeanType.PartPack:
					BagController.ChangePartPackItemCount(bean.CompositeId, bean.Count);
					break;
				case ChestBeanType.RandomPack:
					BagController.ChangeRandomPackItemCount(bean.CompositeId, bean.Count);
					break;
			}
			dialog.AddItem(new ChestCard { type = bean.Type, compositeID = bean.CompositeId, count = bean.Count, isMain = bean.IsMain });
		}
		dialog.SetClaimEvent(() => { });
		_chestOpenDialog = dialog;
		return dialog;
	}
}
