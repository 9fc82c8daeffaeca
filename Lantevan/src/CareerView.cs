using UnityEngine;

/// <summary>
/// The career page: the tier's NPCs, the special races, the race info panels and the equipped
/// car's card.
/// </summary>
public class CareerView : MonoBehaviour
{
	[SerializeField]
	private CareerNPCAssemblyView _npcAssembly;
	[SerializeField]
	private CareerSpecialRaceAssemblyView _specialNpcAssembly;
	[SerializeField]
	private CareerInfoPanelAssemblyView _infoPanel;

	private MyCarInfoPanelView _myCarInfoPanelView;

	public CareerNPCAssemblyView npcAssembly
	{
		get { return _npcAssembly; }
	}

	public CareerSpecialRaceAssemblyView specialNpcAssembly
	{
		get { return _specialNpcAssembly; }
	}

	public CareerInfoPanelAssemblyView infoPanel
	{
		get { return _infoPanel; }
	}

	/// <summary>
	/// Loaded on first access and kept under this view.
	/// </summary>
	public MyCarInfoPanelView myCarInfoPanelView
	{
		get
		{
			if (_myCarInfoPanelView == null)
			{
				_myCarInfoPanelView = MyCarInfoPanelView.Load();
				_myCarInfoPanelView.transform.parent = transform;
			}
			return _myCarInfoPanelView;
		}
	}

	public void Show()
	{
		gameObject.SetActive(true);
		myCarInfoPanelView.Show();
	}

	public void Hide()
	{
		myCarInfoPanelView.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Plays when the next NPC opens after the fourth race of the current one.
	/// </summary>
	public void ShowNpcUnlockAnimation(int npcIndex)
	{
		_npcAssembly.ShowUnlockAnimation(npcIndex);
	}

	public static CareerView Load()
	{
		GameObject go = Instantiate(UIPrefabManager.Load("Career/CareerUI", false, false)) as GameObject;
		return go.GetComponent<CareerView>();
	}
}
