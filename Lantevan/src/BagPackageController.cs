/// <summary>
/// Opens parts packs from the bag; their contents come out like a chest's, shown in the open
/// dialog's package look.
/// </summary>
public class BagPackageController
{
	public static void OpenPartPack(BagController.BagPartPackItem item)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestOpenPack(item.id, rsp =>
		{
			DialogManager.HideNetworking();
			BagController.ChangePartPackItemCount(item.id, -1);
			ChestOpenDialog dialog = ChestController.ShowContents(rsp.Beans, false);
			dialog.packageView.packageType = item.type;
			dialog.Show();
		});
	}

	public static void OpenRandomPack(BagController.BagRandomPackItem item)
	{
		DialogManager.ShowNetworking();
		DRNetwork.RequestOpenPack(item.id, rsp =>
		{
			DialogManager.HideNetworking();
			BagController.ChangeRandomPackItemCount(item.id, -1);
			ChestOpenDialog dialog = ChestController.ShowContents(rsp.Beans, false);
			dialog.packageView.packageType = item.type;
			dialog.Show();
		});
	}
}
