/*
 * Plays a scripted tutorial chat on Awake or Show. For each key it waits, plays an NPC voice clip,
 * types the matching string into text, and finally sets isDone.
 */
using System.Collections;
using UnityEngine;

public class StoryChatView : MonoBehaviour
{
	private int[]	chatKeys = new int[]{0,3,4,5};

	public NativeRichText	text;
	public float[]	delays;

	bool _isDone;
	public bool isDone
	{
		get
		{
			return _isDone;
		}
	}

	void Awake()
	{
		Show();
	}
	
	public void Show()
	{
		gameObject.SetActive(true);

		_isDone = false;
		StartCoroutine(StartTalkCoroutine());
	}
	
	IEnumerator StartTalkCoroutine()
	{
		for (int i=0; i<chatKeys.Length; i++)
		{
			// delays is indexed per key, so it needs at least four entries.
			yield return new WaitForSeconds(delays[i]);

			// Keys are offset by one, so key 0 plays "NPC/1" and types "NewTutorialStart1".
			AudioController.Play("NPC/" + (chatKeys[i]+1));
			yield return StartCoroutine(AnimationUtils.TextTypingCoroutine(text, StringConfig.GetString("NewTutorialStart" + (chatKeys[i]+1)), 600f));
		}

		_isDone = true;
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
