/*
 * Loads career NPC dialogue rows from a CSV text resource into three static dictionaries, one each
 * for before-race, end-of-race and in-race chat, keyed by a combined tier and NPC index. The first
 * time any of the three properties finds its dictionary null, it calls InitialChatData, which
 * rebuilds all three together. Each chat unit looks up its speaker's name and avatar through the
 * career data, and those lookups only answer for the player's current tier.
 */
using UnityEngine;
using System.Collections.Generic;


public class CareerNpcChatManager
{
	private static Dictionary<int, List<CareerNpcChatUnit>> _careerNpcChatDicInRace;
	
	private static Dictionary<int, List<CareerNpcChatUnit>> _careerNpcChatDicBeforeRace;
	
	private static Dictionary<int, List<CareerNpcChatUnit>> _careerNpcChatDicEndRace;
	
	public static Dictionary<int, List<CareerNpcChatUnit>> careerNpcChatDicInRace {
		get {
			if(_careerNpcChatDicInRace == null)
			{
				InitialChatData();
			}
			return _careerNpcChatDicInRace;
		}
	}
	
	public static Dictionary<int, List<CareerNpcChatUnit>> careerNpcChatDicBeforeRace {
		get {
			if(_careerNpcChatDicBeforeRace == null)
			{
				InitialChatData();
			}
			return _careerNpcChatDicBeforeRace;
		}
	}
	
	public static Dictionary<int, List<CareerNpcChatUnit>> careerNpcChatDicEndRace {
		get{
			if(_careerNpcChatDicEndRace == null)
			{
				InitialChatData();
			}
			return _careerNpcChatDicEndRace;
		}
	}
	
	public static void InitialChatData()
	{
		_careerNpcChatDicEndRace = new Dictionary<int, List<CareerNpcChatUnit>>();
		_careerNpcChatDicInRace = new Dictionary<int, List<CareerNpcChatUnit>>();
		_careerNpcChatDicBeforeRace = new Dictionary<int, List<CareerNpcChatUnit>>();
		
		TextAsset textAsset = Resources.Load("CareerNpcChatFile/LSR_StoryIndex",typeof(TextAsset)) as TextAsset;
		string[] lines = textAsset.text.Split('\n');
		// Starts at 1 to skip the header row, and returns at the first empty line, so rows after a
		// blank one are never loaded.
		for(int i = 1; i < lines.Length; i++)
		{
			if(string.IsNullOrEmpty(lines[i]))
			{
				return;
			}
			AddChatUnit(lines[i]);
		}
	}
	
	private static void AddChatUnit(string config)
	{
		string[] strs = config.Split (',');
		int tier = int.Parse(strs[0]);
		int npcIndex = int.Parse(strs[1]);
		// Four NPC slots per tier: tier 2, NPC 3 gives key 11.
		int npcIndexIdx = tier * 4 + npcIndex;
		
		string npcChatStrKey = strs[2];
		int speakNpc = int.Parse(strs[3]);
		int chatState = int.Parse(strs[4]);
		CareerNpcChatUnit careerNpcChatUnit = new CareerNpcChatUnit();
		careerNpcChatUnit.currNpcIndex = npcIndexIdx;
		// A speaker of -1 marks the player's own line.
		careerNpcChatUnit.isSelf = speakNpc == -1;
		careerNpcChatUnit.speakNpc = speakNpc;
		careerNpcChatUnit.stringKeyArray = npcChatStrKey;
		
		// Rows with a chat state other than 0, 1 or 2 are parsed but not stored.
		if(chatState == 0)
		{
			if(!_careerNpcChatDicBeforeRace.ContainsKey(npcIndexIdx))
			{
				_careerNpcChatDicBeforeRace.Add(npcIndexIdx, new List<CareerNpcChatUnit>());
			}
			_careerNpcChatDicBeforeRace[npcIndexIdx].Add(careerNpcChatUnit);
		}
		else if(chatState == 1)
		{
			if(!_careerNpcChatDicEndRace.ContainsKey(npcIndexIdx))
			{
				_careerNpcChatDicEndRace.Add(npcIndexIdx, new List<CareerNpcChatUnit>());
			}
			_careerNpcChatDicEndRace[npcIndexIdx].Add(careerNpcChatUnit);
		}
		else if(chatState == 2)
		{
			if(!_careerNpcChatDicInRace.ContainsKey(npcIndexIdx))
			{
				_careerNpcChatDicInRace.Add(npcIndexIdx, new List<CareerNpcChatUnit>());
			}
			_careerNpcChatDicInRace[npcIndexIdx].Add(careerNpcChatUnit);
		}
	}
	
	public static string GetNpcName(int tier, int npcIndex)
	{
		// Returns empty for any tier other than the player's current one.
		if(tier != UserProfile.currentTier)
		{
			return string.Empty;
		}
		
		var level = CareerData.GetCareerInTier(tier).GetLevel(npcIndex);
		if(level == null)
		{
			return string.Empty;
		}
		
		return level.NPC.NPCName;
	}
	
	public static int GetNpcAvatarId(int tier, int npcIndex)
	{
		if(tier != UserProfile.currentTier)
		{
			return -1;
		}
		var level = CareerData.GetCareerInTier(tier).GetLevel(npcIndex);
		if(level == null)
		{
			Debug.LogError("cannot find npc" + npcIndex);
			// Unlike the other-tier case, a missing level yields 0, not -1.
			return 0;
		}
		return level.NPC.NPCAvatarID;
	}
}

public class CareerNpcChatUnit
{
	public int currNpcIndex;
	
	public string stringKeyArray;
	
	public bool isSelf;
	
	public int speakNpc = -1;
	
	public int avatarId
	{
		get{
			if(isSelf)
			{
				return -1;
			}
			// Speaker IDs pack tier and NPC as tier·5 + index, e.g. 13 is tier 2, NPC 3; this
			// stride differs from the four used for dictionary keys.
			return CareerNpcChatManager.GetNpcAvatarId(speakNpc/5, speakNpc % 5);
		}
	}
	
	public string avatarName
	{
		get{
			if(isSelf)
			{
				return "Me";
			}
			return CareerNpcChatManager.GetNpcName(speakNpc/5, speakNpc % 5);
		}
	} 
}
