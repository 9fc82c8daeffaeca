using UnityEngine;

/// <summary>
/// A spinner shown while something loads; it turns clockwise while active.
/// </summary>
public class LoadingCircle : MonoBehaviour
{
	[SerializeField]
	private float _degreesPerSecond = 360f;

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}

	void Update()
	{
		transform.Rotate(new Vector3(0, 0, -_degreesPerSecond * Time.deltaTime));
	}
}
