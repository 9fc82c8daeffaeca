public enum TutorialEnhanceCarStep
{
    Begin,
    MaterialLight,
    Equip,
    Upgrade
}
