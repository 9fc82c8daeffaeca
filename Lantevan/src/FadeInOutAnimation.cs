using UnityEngine;

/// <summary>
/// Added at run time to a highlight: fades its sprite in and out in a loop until the component is
/// destroyed. Works on a Sprite (RectMesh) or a Sprite9 (Rect9Mesh).
/// </summary>
public class FadeInOutAnimation : MonoBehaviour
{
	public float period = 1f;
	public float minAlpha = 0.2f;

	private RectMesh _rectMesh;
	private Rect9Mesh _rect9Mesh;
	private float _time;

	void Awake()
	{
		_rectMesh = GetComponent<RectMesh>();
		_rect9Mesh = GetComponent<Rect9Mesh>();
	}

	void Update()
	{
		_time = (_time + Time.deltaTime) % period;
		// Triangle wave: full alpha at the start of each period, minAlpha halfway through.
		float t = Mathf.Abs(_time / period * 2f - 1f);
		SetAlpha(Mathf.Lerp(minAlpha, 1f, t));
	}

	void OnDestroy()
	{
		SetAlpha(1f);
	}

	void SetAlpha(float alpha)
	{
		if (_rectMesh != null)
			_rectMesh.alpha = alpha;
		if (_rect9Mesh != null)
			_rect9Mesh.alpha = alpha;
	}
}
