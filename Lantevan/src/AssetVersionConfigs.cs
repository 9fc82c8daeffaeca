/*
 * Keeps a version number, an MD5 string and a CRC for each asset URL, in three dictionaries that
 * share the same keys. It is built from comma-separated text, queried to decide whether an asset
 * changed, bumped when it did, and written back in the same url,version,md5,crc line format that
 * the constructor reads.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using System.Text;

public class AssetVersionConfigs
{
	private Dictionary<string, int> _assetVersionMap = new Dictionary<string, int>();
	private Dictionary<string, string> _assetMd5Map = new Dictionary<string, string>();
	private Dictionary<string, uint> _assetCRCMap = new Dictionary<string, uint>();

	/// <summary>
	/// Parses one record per line. Parsing stops at the first line with fewer than four fields,
	/// such as the empty piece after a final newline, and a repeated URL throws from Add.
	/// </summary>
	public AssetVersionConfigs(string content)
	{
		if(content == null)
			return;
		string[] lines = content.Split('\n');
		foreach(var l in lines)
		{
			var fs = l.Split(',');
			if(fs.Length < 4) break;
			Add(fs[0], int.Parse(fs[1]), fs[2], uint.Parse(fs[3]));
		}
	}
	
	public bool IsUpdate(string url, string md5)
	{
		if(!_assetMd5Map.ContainsKey(url))
			return true;
		if(_assetMd5Map[url] != md5)
			return true;
		return false;
	}

	public int GetVersion(string url)
	{
		if(!_assetVersionMap.ContainsKey(url))
			return 0;
		return _assetVersionMap[url];
	}

	public uint GetCRC(string url)
	{
		if(!_assetCRCMap.ContainsKey(url))
			return 0;
		return _assetCRCMap[url];
	}
	
	protected void Add(string url, int version, string md5, uint crc = 0)
	{
		_assetVersionMap.Add(url, version);
		_assetMd5Map.Add(url, md5);
		_assetCRCMap.Add(url, crc);
	}

	public void UpdateCRC (string url,uint crc)
	{
		if(_assetCRCMap.ContainsKey(url))
		{
			_assetCRCMap[url] = crc;
		}else
		{
			_assetCRCMap.Add(url, crc);
		}
	}

	/// <summary>
	/// A new URL starts at version 1 and an existing one goes up by one, so 3 becomes 4. MD5 and
	/// CRC are replaced in either case.
	/// </summary>
	public void IncreaseVersion(string url, string md5, uint crc = 0)
	{
		if(_assetVersionMap.ContainsKey(url))
		{
			Debug.Log(url  +"=" +( _assetVersionMap[url] + 1));
			_assetVersionMap[url] ++;
		}else
		{
			Debug.Log(url  +"=" + 1);
			_assetVersionMap.Add(url, 1);
		}

		if(_assetMd5Map.ContainsKey(url))
		{
			_assetMd5Map[url] = md5;
		}else
		{
			_assetMd5Map.Add(url, md5);
		}

		if(_assetCRCMap.ContainsKey(url))
		{
			_assetCRCMap[url] = crc;
		}else
		{
			_assetCRCMap.Add(url, crc);
		}
	}
	
	public void SaveTo(string path)
	{
		var builder = new StringBuilder();
		// Only URLs in the version map are written, so a CRC that UpdateCRC added on its own is
		// not saved.
		foreach(var url in _assetVersionMap.Keys)
		{
			int version = _assetVersionMap[url];
			string md5 = _assetMd5Map[url];
			uint crc = _assetCRCMap[url];
			builder.Append(url);
			builder.Append(",");
			builder.Append(version);
			builder.Append(",");
			builder.Append(md5);
			builder.Append(",");
			builder.Append(crc);
			builder.AppendLine();
		}
		
		File.WriteAllText(path, builder.ToString());
	}
}
