/*
 * Loads localized strings from the Localize asset bundle into two static tables, with English as
 * the fallback and the device's system language as the primary. Load empties both tables and
 * returns the loading coroutine, so callers should yield on it before reading. GetString tries the
 * system-language table, then English, then returns an empty string.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class StringConfig
{
	private static Dictionary<string,string> _defaultMap = new Dictionary<string, string>();
	private static Dictionary<string,string> _stringMap = new Dictionary<string, string>();
	private static SystemLanguage DefaultLanguage = SystemLanguage.English;
	
	public static Coroutine Load(bool isFromInternal = false)
	{
		_stringMap.Clear();
		_defaultMap.Clear();
		
		return MainThreadRunner.RunCoroutine(RoutineLoad(isFromInternal));
	}
	
	private static IEnumerator RoutineLoad(bool fromInternal = false)
	{
		AssetBundle localizeBundle = null;

		if(fromInternal)
		{
			// The callback stores the bundle, which is read only after the yield finishes.
			yield return StorageManager.LoadAssetBundleInternal("Localize.unity3d",(bundle)=>
			                                               {
				localizeBundle = bundle;
			});
		}
		else
		{
			yield return StorageManager.LoadAssetBundle("Localize.unity3d",(bundle)=>
			                                               {
				localizeBundle = bundle;
			});
		}

		// The path uses the enum name, giving Strings/English/Strings for the default table.
		TextAsset xmlBinary = localizeBundle.Load("Strings/" + DefaultLanguage + "/Strings",typeof(TextAsset)) as TextAsset;
		if(xmlBinary != null)
		{
			XMLStringCollection xmls = XMLStringCollection.LoadFromText(System.Text.Encoding.UTF8.GetString(xmlBinary.bytes));
			for(int j=0;j<xmls.strings.Count;j++)
			{
				XMLString str = xmls.strings[j];
				// A duplicate key throws from Add; the exception is logged with the key, and the
				// first value is kept.
				try
				{
					_defaultMap.Add(str.key, str.value);
				}
				catch(System.Exception e)
				{
					Debug.LogException(e);
					Debug.LogError(str.key);
				}

			}
			
			
		}		
		
		xmlBinary = localizeBundle.Load("Strings/" + Application.systemLanguage + "/Strings",typeof(TextAsset)) as TextAsset;
		if(xmlBinary != null)
		{
			XMLStringCollection xmls = XMLStringCollection.LoadFromText(System.Text.Encoding.UTF8.GetString(xmlBinary.bytes));
			for(int j=0;j<xmls.strings.Count;j++)
			{
				XMLString str = xmls.strings[j];
				try
				{
					_stringMap.Add(str.key, str.value);
				}
				catch(System.Exception e)
				{
					Debug.LogException(e);
					Debug.LogError(str.key);
				}
				
			}
			
						
		}
		
		AssetBundleManager.Unload(localizeBundle,false);
	}
	
	
	public static string GetString(string key)
	{
		if(Contains(key)) return _stringMap[key];
		else if(_defaultMap.ContainsKey(key)) return _defaultMap[key];
		return string.Empty;
	}
	
	/// <summary>
	/// Checks only the system-language table, so a key present only in English reports false.
	/// </summary>
	public static bool Contains(string key)
	{
		return _stringMap.ContainsKey(key);
	}
	
	public static void Description()
	{
		foreach(string key in _defaultMap.Keys)
		{
			Debug.Log(key + ":" + _defaultMap[key]);
		}
	}
}
