/// <summary>
/// Race video recording; whether to record is a PlayerPrefs flag (1: record).
/// </summary>
public static class VideoRecordController
{
	public const string IS_RECORD = "IS_RECORD";
}
