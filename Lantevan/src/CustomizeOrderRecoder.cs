/*
 * Holds shared static state for a pending customization. For color, decal ID and license text it
 * keeps the value from before editing ("older"), the edited value ("new"), a cost and a purchase
 * type. RecordOlderStatus snapshots color and decal once per session, guarded by _onRecording.
 * Edits go through the newX setters, which raise an update event only when the value actually
 * changes. DoneColorAndDecal commits the session and RestoreColorAndDecal reverts it; both clear
 * the guard. License text has its own record, done and restore methods with no guard. The
 * isXDifferent flags and the gold and dollar totals summarize what is pending.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public static class CustomizeOrderRecoder 
{
	private static Color _olderColor;
	private static Color _newColor;
	public static int colorCost;
	public static PurchaseType colorPurchaseType;
	
	private static int _olderDecalId;
	private static int _newDecalId;
	public static int decalCost;
	public static PurchaseType decalPurchaseType;

	public static string _olderLicenseText;
	public static string _newLicenseText;
	public static int licenseCost;
	public static PurchaseType licensePurchaseType;

	#region Event handle
	/// <summary>
	/// On color update action.
	/// </summary>
	public static event System.Action<Color> delegateOnNewColorUpdate;
	/// <summary>
	/// On decal update action.
	/// </summary>
	public static event System.Action<int> delegateOnNewDecalUpdate;
	/// <summary>
	/// On license update action.
	/// </summary>
	public static event System.Action<string> delegateOnNewLicenseUpdate;
	
	public static event System.Action<Color, int> delegateOnColorAndDecalDone;
	#endregion
	
	/// <summary>
	/// True from RecordOlderStatus until DoneColorAndDecal or RestoreColorAndDecal. While it is
	/// true, later RecordOlderStatus calls are ignored so the first snapshot survives.
	/// </summary>
	private static bool _onRecording;
	/// <summary>
	/// 开始记录物品的购买前状态
	/// </summary>
	public static void RecordOlderStatus (Color color, int decalID)
	{
		if(! _onRecording)
		{
			_onRecording = true;
			_olderColor = color;
			_olderDecalId = decalID;
			// The fields are written directly, bypassing the setters, so starting a session raises
			// no update events.
			_newColor = _olderColor;
			_newDecalId = _olderDecalId;
		}
	}
	
	public static void RecordLicenseStatus (string licenseText)
	{
		// There is no guard here, so each call replaces the snapshot and drops any pending license
		// edit without raising an event.
		_olderLicenseText = licenseText;
		_newLicenseText = _olderLicenseText;
	}
	
	/// <summary>
	/// 在colorbox退出后， 前端会调用此函数，确保_color, _decal的状态为购买完成状态
	/// </summary>
	public static void DoneColorAndDecal ()
	{
		
		// Copying new into older makes isColorDifferent and isDecalDifferent false. colorCost and
		// decalCost are left unchanged.
		_onRecording = false;
		_olderColor = newColor;
		_olderDecalId = newDecalId;
		CarShotManager.isDirty = true;
		if(delegateOnColorAndDecalDone != null)
		{
			delegateOnColorAndDecalDone(newColor, newDecalId);
		}
	}
	
	public static void DoneLicense ()
	{
		// Only copies the text; it raises no event and does not touch CarShotManager.isDirty.
		_olderLicenseText = newLicenseText;
	}
	
	public static void RestoreColorAndDecal ()
	{
		// Goes through the newX setters, so an update event fires for each value that actually
		// reverts.
		RestoreColor();
		RestoreDecal();
		_onRecording = false;
	}
	
	public static void RestoreColor ()
	{
		newColor = _olderColor;
		// A zero cost removes the reverted color from totalGolds and totalDollors.
		colorCost = 0;
	}
	
	public static void RestoreDecal ()
	{
		newDecalId = _olderDecalId;
		decalCost = 0;
	}
	
	public static void RestoreLicenseText ()
	{
		newLicenseText = _olderLicenseText;
	}

	public static bool isColorDifferent
	{
		get{
			return _olderColor != _newColor;
		}
	}
	
	public static bool isDecalDifferent
	{
		get{
			return _olderDecalId != _newDecalId;
		}
	}
	
	public static bool isLicenseDifferent
	{
		get{
			return _olderLicenseText != _newLicenseText;
		}
	}
	
	public static Color newColor
	{
		get
		{
			return _newColor;
		}
		
		set
		{
			// Assigning the current value returns early, so setting the same color twice raises
			// the event only once.
			if(_newColor == value)
			{
				return;
			}
			
			_newColor = value;
			
			if(null != delegateOnNewColorUpdate)
			{
				delegateOnNewColorUpdate(value);
			}
		}
	}

	public static int newDecalId
	{
		get
		{
			return _newDecalId;
		}
		
		set
		{
			if(_newDecalId == value)
			{
				return;
			}
			
			_newDecalId = value;
			
			if(null != delegateOnNewDecalUpdate)
			{
				delegateOnNewDecalUpdate(value);
			}
		}
	}
	
	public static string newLicenseText
	{
		get
		{
			return _newLicenseText;
		}
		
		set
		{
			if(_newLicenseText == value)
			{
				return;
			}
			
			_newLicenseText = value;
			
			if(null != delegateOnNewLicenseUpdate)
			{
				delegateOnNewLicenseUpdate(value);
			}
		}
	}
	
	/// <summary>
	/// Sums the costs whose type is Gold; items of any other type count here not at all. Example:
	/// color 50 Gold, decal 20 Dollar, license 30 Gold gives totalGolds 80 and totalDollors 20.
	/// </summary>
	public static int totalGolds
	{
		get{
			int result = 0;
			if(colorPurchaseType == PurchaseType.Gold)
			{
				result += colorCost;
			}
			if(decalPurchaseType == PurchaseType.Gold)
			{
				result += decalCost;
			}
			if(licensePurchaseType == PurchaseType.Gold)
			{
				result += licenseCost;
			}
			return result;
		}
	}
	public static int totalDollors
	{
		get{
			int result = 0;
			if(colorPurchaseType == PurchaseType.Dollar)
			{
				result += colorCost;
			}
			if(decalPurchaseType == PurchaseType.Dollar)
			{
				result += decalCost;
			}
			if(licensePurchaseType == PurchaseType.Dollar)
			{
				result += licenseCost;
			}
			return result;
		}
	}
}
