/// <summary>
/// Numbered NPC voice lines, played as "NPC/&lt;number&gt;" (the tutorial also passes the plain
/// numbers: 3 is the buy-a-car line).
/// </summary>
public enum AudioFile
{
	NPC_VOCAL_BBD_BUY_A_CAR_NOW = 3,
	NPC_VOCAL_BBD_UPGRADE = 4,
}
