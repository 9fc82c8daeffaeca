/*
 * Fills the club panel's member list and application list from ClubData.myClub in a coroutine that
 * adds one item per frame. Counters remember how many items are already shown, so a later refresh
 * only appends the rest. Live ClubEvent notifications add or remove single items and adjust the
 * same counters. Clear empties both lists when the club panel is shown, and a change of club ID
 * clears them too. Applications are shown only to the club leader, capped at MaxRequestCount. A
 * show that arrives while the object is inactive is deferred to OnEnable.
 */
using UnityEngine;
using System.Collections;

public class ClubMainControl : MonoBehaviour
{
	/// <summary>
	/// Set when OnShow fires while the object is inactive, because Unity cannot start a coroutine
	/// on an inactive GameObject; OnEnable then runs the refresh.
	/// </summary>
	private bool _isDirty = false;
	/// <summary>
	/// Count of member rows already in the panel; the refresh starts from this index so existing
	/// rows are not added twice.
	/// </summary>
	private int _currentMemberCount;
	/// <summary>
	/// Count of application rows shown. It is capped by MaxRequestCount both in the refresh and in
	/// OnPendingAdd.
	/// </summary>
	private int _currentRequestCount;
	/// <summary>
	/// -1 means no club seen yet, so the first refresh with a club always clears.
	/// </summary>
	private int _myClubID = -1;
	private int MaxRequestCount = 10;
	
	void Awake()
	{
		clubMainPanel.SetClickDropBtnEvent(()=> clubMainPanel.isDropped = !clubMainPanel.isDropped);
		ClubEvent.onMemberAdd += OnMemberAdd;
		ClubEvent.onMemberRemoved += OnMemberRemove;
		ClubEvent.onPendingAdd += OnPendingAdd;
		ClubEvent.onPendingRemoved += OnPendingRemove;
		clubMainPanel.onShow += OnShow;
		ClubEvent.onClubPanelShow += Clear;
	}
	
	void OnDestroy()
	{
		ClubEvent.onMemberAdd -= OnMemberAdd;
		ClubEvent.onMemberRemoved -= OnMemberRemove;
		ClubEvent.onPendingAdd -= OnPendingAdd;
		ClubEvent.onPendingRemoved -= OnPendingRemove;
		if(clubMainPanel != null)
		{
			clubMainPanel.onShow -= OnShow;
		}
		ClubEvent.onClubPanelShow -= Clear;
	}
	
	void OnShow()
	{
		if(ClubData.myClub.hasClub)
		{
			if(gameObject.activeInHierarchy == false)
			{	
				_isDirty = true;
				return;
			}
			
			UpdateMembersAndRequests();
		}
	}

	void OnEnable()
	{
		if(_isDirty)
		{
			UpdateMembersAndRequests();
			_isDirty = false;
		}
	}
	
	private void UpdateMembersAndRequests()
	{
		// Stopping first keeps only one refresh running; the counters let the new run continue
		// where the stopped one left off.
		StopAllCoroutines ();
		StartCoroutine (RoutineUpdateMembersAndRequests ());
	}

	private void Clear()
	{
		clubMainPanel.clubMemberPanel.Clear();
		clubMainPanel.clubApplicationPanel.Clear();
		_currentMemberCount = 0;
		_currentRequestCount = 0;
	}
	
	private IEnumerator RoutineUpdateMembersAndRequests()
	{
		if(ClubData.myClub.hasClub)
		{
			if(_myClubID != ClubData.myClub.ID)
			{
				Clear();
				_myClubID = ClubData.myClub.ID;
			}
		}
		else
		{
			yield break;
		}
		
		clubMainPanel.isDropped = false;
		UpdateClubMemberCount();
		// Leadership is recomputed on every refresh; the pending handlers depend on it.
		clubMainPanel.isLeader = ClubData.myClub.leader.UserId == UserProfile.userId;
		if(clubMainPanel.isLeader)
		{
			int idxR = 0;
			
			int pendingCount = ClubData.myClub.pendingCount;
			if(pendingCount > MaxRequestCount)
				pendingCount = MaxRequestCount;
			
			// For example, with 3 requests shown and 7 pending, indices 3 to 6 are added.
			for(int i = _currentRequestCount; i < pendingCount; i++)
			{
				var request = ClubData.myClub.GetPending(i);
				clubMainPanel.clubApplicationPanel.AddClubRequest(request);
				_currentRequestCount++;
				// The counter is reset to 0 each time, so this test is always true and the routine
				// yields after every item.
				if(idxR++ == 0)
				{
					idxR = 0;
					yield return 0;
				}
			}
			
			if(pendingCount > 0)
			{
				clubMainPanel.hasApplication = true;
			}
			else
			{
				clubMainPanel.hasApplication = false;
			}
			
			clubMainPanel.isDropped = false;
			clubMainPanel.clubApplicationPanel.UpdateChildrensTouchClipBounds();
		}
		else
		{
			clubMainPanel.hasApplication = false;
		}
		
		var idxM = 0;
		var memberCount = ClubData.myClub.memberCount;
		// Members are not capped; this loop starts from the rows already shown.
		for(int i = _currentMemberCount; i < memberCount; i++)
		{
			var member = ClubData.myClub.GetMember(i);
			clubMainPanel.clubMemberPanel.AddClubMemberItem(member);
			_currentMemberCount++;
			
			if(idxM++ == 0)
			{
				idxM = 0;
				yield return 0;
			}
		}
		
		clubMainPanel.clubMemberPanel.UpdateChildrensTouchClipBounds();
	}
	
	private void OnMemberAdd(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo member)
	{
		clubMainPanel.clubMemberPanel.AddClubMemberItem(member);
		// Kept in step with the panel so a later refresh does not add this member again.
		_currentMemberCount++;
		UpdateClubMemberCount();
	}
	
	private void OnMemberRemove(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo member)
	{
		clubMainPanel.clubMemberPanel.RemoveMemberItem(member);	
		_currentMemberCount--;
		UpdateClubMemberCount();
	}
	
	private void UpdateClubMemberCount()
	{
		clubMainPanel.SetClubMember(ClubData.myClub.memberCount, ClubData.myClub.memberCapacity);
	}
	
	private void OnPendingAdd(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo request)
	{
		// Live additions obey the same leader check and cap as the refresh.
		if(clubMainPanel.isLeader && _currentRequestCount < MaxRequestCount)
		{
			clubMainPanel.clubApplicationPanel.AddClubRequest(request);
			_currentRequestCount++;
			clubMainPanel.hasApplication = true;
		}
	}
	
	private void OnPendingRemove(Lantevan.Jallabex.Protocol.RaceBasic.FriendInfo request)
	{
		if(clubMainPanel.isLeader)
		{
			clubMainPanel.clubApplicationPanel.RemoveItem(request);	
			_currentRequestCount--;
			// Once the last shown request is gone, the application flag is cleared and the
			// drop-down is folded.
			if(_currentRequestCount <= 0)
			{	
				clubMainPanel.isDropped = false;
				clubMainPanel.hasApplication = false;
			}
		}
	}
	
	/// <summary>
	/// Looked up through GetComponent on every access.
	/// </summary>
	public ClubMainPanelView clubMainPanel
	{
		get{return GetComponent<ClubMainPanelView>();}
	}

}
