/*
 * Holds a serialized list of achievement entries and finds one by a linear scan on its ID field,
 * returning the first match.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementDataCollection : ScriptableObject
{
	public List<AchievementItem> achievements = new List<AchievementItem>();
	
	public AchievementItem FindAchievementByID(int achievementID)
	{
		for(int i = 0; i < achievements.Count; i++)
		{
			if(achievements[i].achievementID == achievementID)
			{
				return achievements[i];
			}
		}
		// Null when no entry has the ID.
		return null;
	}
	
	[Serializable]
    public class AchievementItem
	{
		public int achievementID;
		
		public int typeID;
	}
	
	
}
