/// <summary>
/// Animation-done codes sent to GarageController.AniDoneForTutorial; the other senders pass 2 and 5.
/// </summary>
public enum OperateCode
{
    AniForRightUp = 1
}
