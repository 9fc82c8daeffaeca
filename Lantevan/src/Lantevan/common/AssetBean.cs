namespace Lantevan.common
{
	/// <summary>
	/// One asset bundle to download: where it is and its size in KB.
	/// </summary>
	public class AssetBean
	{
		public string URL { get; set; }
		
		public int Size { get; set; }
	}
}
