/*
 * Puts a tip point view under this object, made from a prefab on first use and placed with the
 * configured local position and scale when this object wakes.
 */
using UnityEngine;

public class TipPointCreater : MonoBehaviour
{
	#region Variables
	[SerializeField]
	private GameObject PrefabTipPoint;

	private TipPointView _pointView;

	[SerializeField]
	private Vector3 _localPos = new Vector3(0f, 0f, -1f);
	[SerializeField]
	private Vector3 _localScale = Vector3.one;
	#endregion

	#region MonoBehaviour
	#endregion

	#region Public Methods
	#endregion

	#region Properties
	/// <summary>
	/// Creates and parents the view on first read; later reads reuse it.
	/// </summary>
	public TipPointView pointView
	{
		get
		{
			if (_pointView == null)
			{
				_pointView = (Instantiate(PrefabTipPoint) as GameObject).GetComponent<TipPointView>();
				_pointView.transform.parent = transform;
			}
			return _pointView;
		}
	}
	#endregion

	/// <summary>
	/// Reading pointView here also creates it, so the view exists from Awake on.
	/// </summary>
	private void Awake()
	{
		pointView.transform.localPosition = _localPos;
		pointView.transform.localScale = _localScale;
	}
}
