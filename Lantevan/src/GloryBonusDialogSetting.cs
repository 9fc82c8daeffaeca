/// <summary>
/// Holds a glory amount, a reward callback and a title string with a preset default.
/// </summary>
public class GloryBonusDialogSetting
{
    public int gloryValue;
    public System.Action onReward;
    public string title = "DialogTitleLoyaltyBonus";
}
