/*
 * Singleton orthographic camera that maps a fixed design size (width by height) onto the screen.
 * DoFit sets orthographicSize and aspect on Awake, when added in the editor, and in LateUpdate
 * whenever the screen size changes. LateUpdate also dispatches pending touch events each frame,
 * and quitting shuts TouchManager down.
 */
using UnityEngine;

[RequireComponent (typeof(Camera))]
[AddComponentMenu ("2D/Camera2D")]
public class Camera2D : SingletonMonoBehaviour<Camera2D>
{
	public enum FitType
	{
		Crop = 0,
		Scale = 1
	}

	public FitType fitType = FitType.Scale;
	public int width;
	public int height;
	Vector2 _lastScreenSize;

	void Awake ()
	{
		// Sent before the singleton check, so other components on this object can react first;
		// nothing is required to receive it.
		SendMessage ("BeforeCamera2DAwake", SendMessageOptions.DontRequireReceiver);
		CheckSingleton ();
		fitType = FitType.Crop;
		DoFit ();
	}

	public Vector3 FitPosition (Vector3 point)
	{
		if (fitType == FitType.Scale)
			return point;
				
		// This divides the design aspect by the screen aspect. For example, 854x480 on a 4:3
		// screen gives about 1.334, so y is stretched.
		float ratio = width * 1f / height / (Screen.width * 1f / Screen.height);
		if (ratio > 1) {
			point.y *= ratio;
		} else {
			point.x /= ratio;
		}

		return point;
	}

	public void DoFit ()
	{
		if (fitType == FitType.Crop) {
			// On a narrower screen the design width is kept and the height grows. For example,
			// 854x480 on 4:3 gives a height of 640.5, an orthographicSize of 320.25 and an aspect
			// near 1.333. On a wider screen the design height is kept instead.
			if (Screen.width * 1f / Screen.height < width * 1f / height) {
				float screenheight = width * Screen.height * 1f / Screen.width;
				camera.orthographicSize = screenheight / 2f;
				camera.aspect = width / screenheight;
			} else {
				float screenwidth = height * Screen.width * 1f / Screen.height;
				camera.orthographicSize = height / 2;
				camera.aspect = screenwidth / height;
			}
		} else {
			camera.orthographicSize = height / 2;
			camera.aspect = width * 1f / height;
		}
	}

	protected override void Reset ()
	{
		base.Reset ();
		//在编辑器中添加到对象上时执行
		width = 854;
		height = 480;
		DoFit ();
		camera.isOrthoGraphic = true;
		gameObject.name = "Camera2D";
		_lastScreenSize = new Vector2 (Screen.width, Screen.height);
	}

	void LateUpdate ()
	{
		Vector2 size = new Vector2 (Screen.width, Screen.height);
		if (_lastScreenSize != size) {
			_lastScreenSize = size;
			DoFit ();
		}
		
		TouchManager.DispatchEvent ();
	}

	void OnApplicationQuit ()
	{
		TouchManager.Quit ();
	}
}
