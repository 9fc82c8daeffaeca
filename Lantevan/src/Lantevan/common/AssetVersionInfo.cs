using System.Collections.Generic;

namespace Lantevan.common
{
	/// <summary>
	/// The asset bundles that changed since the client's resource version, by name; a name that
	/// starts with "-" is a bundle to delete.
	/// </summary>
	public class AssetVersionInfo
	{
		public Dictionary<string, AssetBean> AssetMap { get; set; }
	}
}
