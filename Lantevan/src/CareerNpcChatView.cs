using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Plays a career conversation line by line in the tutorial chat box: the speaker's avatar, the
/// player on the right and NPCs on the left. A tap finishes a line and the next one follows; after
/// the last the chat closes and eventOnEnd runs. An empty conversation goes straight to the end.
/// </summary>
public class CareerNpcChatView : MonoBehaviour
{
	private CareerNpcChatSetting _setting;
	private int _index;

	public void Show(CareerNpcChatSetting setting)
	{
		_setting = setting;
		_index = 0;
		gameObject.SetActive(true);
		StopAllCoroutines();
		StartCoroutine(RoutineShow(setting.delay));
	}

	IEnumerator RoutineShow(float delay)
	{
		if (delay > 0)
		{
			yield return new WaitForSeconds(delay);
		}
		ShowNext();
	}

	private void ShowNext()
	{
		List<CareerNpcChatUnit> units = _setting.chatStrArray;
		if (units == null || _index >= units.Count)
		{
			if (units != null && units.Count > 0)
			{
				TutorialChatView.Load().Hide();
			}
			gameObject.SetActive(false);
			if (_setting.eventOnEnd != null)
			{
				_setting.eventOnEnd();
			}
			return;
		}
		CareerNpcChatUnit unit = units[_index++];
		TutorialChatView chat = TutorialChatView.Load();
		chat.gameObject.SetActive(true);
		chat.needParticle = false;
		chat.avatarID = unit.avatarId;
		chat.avatarName = unit.avatarName;
		chat.isLeft = !unit.isSelf;
		chat.Show(unit.stringKeyArray, ShowNext);
	}

	private static CareerNpcChatView _instance;

	public static CareerNpcChatView Load()
	{
		if (_instance == null)
		{
			_instance = new GameObject("CareerNpcChatView").AddComponent<CareerNpcChatView>();
		}
		return _instance;
	}
}
