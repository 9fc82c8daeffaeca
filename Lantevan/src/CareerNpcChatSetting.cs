using System;
using System.Collections.Generic;

/// <summary>
/// A career conversation: the lines in order, a wait before the first one, and what runs after
/// the last.
/// </summary>
public class CareerNpcChatSetting
{
	public List<CareerNpcChatUnit> chatStrArray;
	public float delay;
	public Action eventOnEnd;
}
