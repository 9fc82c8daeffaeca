/*
 * Plays a flipbook nitro flame on copies of a prefab placed under each pipe, all sharing one
 * material whose texture offset steps through a tileX by tileY sheet. StartAnimation shows the
 * copies and runs a timed coroutine that loops a middle range of frames until the duration passes
 * or Stop is called. It then plays the remaining frames and hides the copies, while Update keeps
 * the flames turned toward the camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NitroController : MonoBehaviour
{
	public int frameCountPerSecond = 24;
	public int tileX;
	public int tileY;
	public int loopStartFrameIndex = 4;
	public int loopFrameCount = 4;
	public Texture nitroTexture;

	[SerializeField]
	private GameObject PrefabNitro;

	private int _currentFrameIndex = 0;
	private bool _preStop = false;
	private List<Renderer> _nitros = new List<Renderer>();
	private Material _mat;

	private void Awake()
	{
		_mat = new Material(Shader.Find("Mobile/Particles/Additive"));
		// tileX and tileY must be set before Awake, since each cell is 1/tileX by 1/tileY of the
		// texture.
		_mat.mainTextureScale = new Vector2(1f / tileX, 1f / tileY);
		_mat.mainTexture = nitroTexture;
		_mat.mainTextureOffset = GenTextureOffset();
	}

	private Renderer CreateNitroInstance()
	{
		GameObject obj = Object.Instantiate(PrefabNitro) as GameObject;

		return obj.renderer;
	}

	public void BindTo(Transform pipe)
	{
		int i = 1;
		Transform p = null;
		// Finds D_Pipe_1, D_Pipe_2 and so on, stopping at the first missing number.
		while(true)
		{
			p = pipe.Find("D_Pipe_" + (i ++));
			if(p == null) 
				break;
			var nitro = CreateNitroInstance();
			_nitros.Add(nitro);
			nitro.transform.parent = p;
			nitro.transform.localPosition = Vector3.zero;
			nitro.sharedMaterial = _mat;
			nitro.gameObject.SetActive(false);
		}
	}

	private Vector2 GenTextureOffset()
	{
		// Column and row come from a fixed width of 4, and rows count down from the top, so frame
		// 5 on a 4 by 4 sheet gives offset (0.25, 0.5).
		var x = _currentFrameIndex % 4;
		var y = _currentFrameIndex / 4;
		return new Vector2(x * 1f / tileX, 1f - y * 1f / tileY - 1f / tileY);
	}

	public void NextFrame()
	{
		_currentFrameIndex ++;
		// With the defaults, frame 8 wraps back to 4, so frames 4 to 7 repeat until Stop is
		// called.
		if(_currentFrameIndex == loopStartFrameIndex + loopFrameCount && !_preStop)
			_currentFrameIndex = loopStartFrameIndex;
		_mat.mainTextureOffset = GenTextureOffset();
	}

	public void LookAt(Vector3 target)
	{
		for(int i = 0; i < _nitros.Count; i ++)
		{
			iTween.LookUpdate(_nitros[i].gameObject, iTween.Hash("looktarget", target, "axis", "z", "time", 0.01f));
		}
	}

	public void StartAnimination(float duration)
	{
		if(duration <= 2f)
			AudioController.Play("nitro2s");
		else
			AudioController.Play("nitro3s");
		for(int i = 0; i < _nitros.Count; i++)
			_nitros[i].gameObject.SetActive(true);
		_preStop = false;
		_currentFrameIndex = 0;
		StartCoroutine(RoutineStart(duration));
	}

	public void Stop()
	{
		_preStop = true;
	}

	private IEnumerator RoutineStart(float duration)
	{
		var targetTime = Time.timeSinceLevelLoad + duration;
		while(true)
		{
			yield return new WaitForSeconds(1f / frameCountPerSecond);
			NextFrame();
			if(Time.timeSinceLevelLoad > targetTime)
				Stop();
			if(_currentFrameIndex == tileX * tileY - 1)
				break;
		}

		yield return new WaitForSeconds(1f / frameCountPerSecond);
		for(int i = 0; i < _nitros.Count; i ++)
			_nitros[i].gameObject.SetActive(false);
	}

	private void Update()
	{
		if(Camera.main != null)
		LookAt(Camera.main.transform.position);
	}
}
