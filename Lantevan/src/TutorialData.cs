/*
 * Keeps the tutorial's progress in static state: a forced step that advances in enum order, a set
 * of completed optional trigger steps, and a client version code that marks new users. Setup must
 * run first with the init response. It resets the state, picks the starting step from whether the
 * garage is empty, then reads the version code and the trigger set from DRNetwork custom
 * properties. Completing a trigger adds it to the set, saves the whole set back and raises an
 * event. The tutorial-phase properties compare the step against enum members, so the enum's order
 * matters.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Client;
using Lantevan.JallaBex.Protocol.Common;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TutorialData
{
	#region properties

	/// <summary>
	/// LoadTriggerFromServer replaces this set with a new one, so any reference taken to the old
	/// set goes stale.
	/// </summary>
	private static HashSet<TutorialTriggerStep> _triggerCompleted = new HashSet<TutorialTriggerStep> ();
	/// <summary>
	/// NextStep advances this by integer +1, and the phase properties compare it by order.
	/// </summary>
	private static TutorialForceStep _step = TutorialForceStep.Null;
	/// <summary>
	/// A value of 1 marks a new user. A GET with no stored value resets it to 0.
	/// </summary>
	private static int _clientVersionCode = 0;
	public static event Action<TutorialTriggerStep> onTriggerActive;
	public static event Action<TutorialTriggerStep> onTriggerCompleted;
	public static bool hasShowPushPage = false;

	#endregion

	#region method

	/// <summary>
	/// An empty garage counts as a fresh account: the step starts at Story and version code 1 is
	/// written. Any other account skips straight to Over. Both branches end in InitialCustomData.
	/// </summary>
	public static void Setup (ResponseInit rsp)
	{
		hasShowPushPage = false;
		_triggerCompleted.Clear ();
		if (rsp.Garage.Cars.Count == 0) 
		{
			_step = TutorialForceStep.Story;
			_clientVersionCode = 1; // new user

			// InitialCustomData runs only after the PUT's callback, so the later GET comes after
			// the write.
			SaveClientVersion (delegate {
				InitialCustomData ();
			});
		} 
		else 
		{
			_step = TutorialForceStep.Over;
			InitialCustomData ();
		}
	}

	/// <summary>
	/// Both requests are asynchronous. Until the GET callback runs, _clientVersionCode keeps
	/// whatever value it held before, and the triggers are loaded only after that.
	/// </summary>
	private static void InitialCustomData ()
	{
		GetClientVersion (delegate {
			LoadTriggerFromServer (delegate {});
		});
	}

	public static bool isNewUser
	{
		get
		{
			return _clientVersionCode == 1;
		}
	}

	public static int clientVersion
	{
		get{ return _clientVersionCode; }
	}

	/// <summary>
	/// Is it new-user tutorial?
	/// check <see cref="TutorialForceStep"/>
	/// </summary>
	/// <value><c>true</c> if in new tutorial; otherwise, <c>false</c>.</value>
	public static bool inNewTutorial
	{
		// Also requires that the tier-0 career is not yet passed, so a new user leaves the
		// tutorial once it is.
		get{ return isNewUser && CareerData.GetCareerInTier (0).isPassed == false; }
	}

	/// <summary>
	/// Logs the step being left before moving on. There is no upper bound: from Over it moves to
	/// Over+1, which IsTutorialOver still reports as over because it uses &gt;=.
	/// </summary>
	public static void NextStep ()
	{
		DataAnalysis.LogStartTutorial (_step);
		_step = (TutorialForceStep)((int)_step + 1);
	}

	public static TutorialForceStep forceStep
	{
		get{ return _step; }
	}

	public static bool IsTutorialOver 
	{
		get 
		{ 
			return _step >= TutorialForceStep.Over;
		}
	}
	public static bool isBoothInTutorial
	{
		get{ return _step == TutorialForceStep.SelectCar; }
	}

	public static bool isMenuInTutorial
	{
		get
		{
			// Strictly between SelectCar and Over, so both ends are excluded.
			return _step > TutorialForceStep.SelectCar && _step < TutorialForceStep.Over;
		}
	}

	public static bool isCareerInTutorial
	{
		get{ return _step == TutorialForceStep.Career; }
	}

	#region racing trigger

	public static bool IsTriggerCompleted (TutorialTriggerStep step)
	{
		return _triggerCompleted.Contains (step);
	}

	/// <summary>
	/// A duplicate returns false without saving or raising the event. Otherwise the step is added,
	/// the full set is persisted, and listeners are notified.
	/// </summary>
	public static bool CompleteTrigger (TutorialTriggerStep step)
	{
		if (_triggerCompleted.Contains (step))
		{
			return false;
		}
		_triggerCompleted.Add (step);
		SaveTriggerToServer (delegate {});
		if (onTriggerCompleted != null)
			onTriggerCompleted (step);
		return true;
	}

	/// <summary>
	/// Only notifies listeners for steps not yet completed. It records nothing in the set.
	/// </summary>
	public static void ActiveTrigger (TutorialTriggerStep step)
	{
		if (!_triggerCompleted.Contains (step)) {
			if (onTriggerActive != null)
				onTriggerActive (step);
		}
	}

	#endregion

	#region storage

	/// <summary>
	/// The code is stored as bytes from OperatorUtil.IntToBytes under the key "ClientVersionCode".
	/// </summary>
	public static void SaveClientVersion (Action onDone)
	{
		DRNetwork.RequestCustomProperty (CustomAction.PUT, "ClientVersionCode", 
			new List<byte> (OperatorUtil.IntToBytes (_clientVersionCode)),
			delegate(List<byte> obj) {
				if (onDone != null)
					onDone ();
			});
	}

	public static void GetClientVersion (Action onDone)
	{
		DRNetwork.RequestCustomProperty (CustomAction.GET, "ClientVersionCode", null,
			delegate(List<byte> binary) {
				// A null response means nothing is stored, which is read as 0 (not a new user).
				if (binary == null)
					_clientVersionCode = 0;
				else
					_clientVersionCode = OperatorUtil.BytesToInt (binary.ToArray ());
				if (onDone != null)
					onDone ();
			});
	}

	/// <summary>
	/// Copies every completed step as an int into a Thrift struct, so each PUT stores the entire
	/// set.
	/// </summary>
	public static void SaveTriggerToServer (Action onDone)
	{
		var saveData = new TutorialCustomData ();
		saveData.TutorialTrigger = new Thrift.Collections.THashSet<int> ();
		foreach (var trigger in _triggerCompleted)
		{
			saveData.TutorialTrigger.Add ((int)trigger);
		}
		byte[] result = StorageManager.TBaseToBinary (saveData);
		DRNetwork.RequestCustomProperty (CustomAction.PUT, "TutorialTrigger", 
			new List<byte> (result),
			delegate(List<byte> obj) {
				onDone ();

			});
	}

	public static void LoadTriggerFromServer (Action onDone)
	{
		DRNetwork.RequestCustomProperty (CustomAction.GET, "TutorialTrigger", null,
			delegate(List<byte> binary) {
				// A fresh set is created even when the response is null, so a load with no stored
				// data clears the completed triggers.
				_triggerCompleted = new HashSet<TutorialTriggerStep> ();
				if (binary != null)
				{
					TutorialCustomData loadData = StorageManager.binaryToTBase<TutorialCustomData> (
						binary.ToArray ());
					foreach (var trigger in loadData.TutorialTrigger)
					{
						_triggerCompleted.Add ((TutorialTriggerStep)trigger);
					}
				}
				onDone ();
			});	
	}

	#endregion

	#endregion
}
