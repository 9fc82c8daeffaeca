/*
 * Owns the two special-race entries, built from one prefab on first access, and a single rotating
 * selection mask that moves between them. Selecting reparents the mask under the chosen entry and
 * flags that entry as selected. HideSelectLight clears both flags and hides the mask. The mask
 * colour follows the current tier on enable and on each selection.
 */
using UnityEngine;

public class CareerSpecialRaceAssemblyView : MonoBehaviour {

	[SerializeField]
	private GameObject PrefabSpecialRace;

	[SerializeField]
	private GameObject _selectedSpecialMask;

	private CareerSpecialRaceView _randomRaceView;
	private CareerSpecialRaceView _challengeRaceView;
	private CareerRaceType _selectType;

	/// <summary>
	/// The first read creates the child, for example when the control's Setup first touches it.
	/// </summary>
	public CareerSpecialRaceView randomRaceView{
		get{
			if(_randomRaceView == null){
				_randomRaceView = CreateSpecialRace();
			}
			return _randomRaceView;
		}
	}
	public CareerSpecialRaceView challengeRaceView{
		get{
			if(_challengeRaceView == null){
				_challengeRaceView = CreateSpecialRace();
			}
			return _challengeRaceView;
		}
	}
	void Awake(){
		// The mask spins steadily about z, one full turn every 2 seconds, looping without end.
		iTween.RotateBy(_selectedSpecialMask,iTween.Hash("amount",new Vector3(0,0,1),"time",2,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}

	void OnEnable(){
		// Indexed by tier, so ColorsForCareerT needs an entry for every tier value.
		_selectedSpecialMask.GetComponent<RectMesh>().Color = GameConstant.ColorsForCareerT[UserProfile.currentTier];
	}

	CareerSpecialRaceView CreateSpecialRace(){
		CareerSpecialRaceView view = ( Instantiate(PrefabSpecialRace) as GameObject).GetComponent<CareerSpecialRaceView>();
		// Starts at the assembly origin with z -1; the control later sets its real spot through
		// pos.
		view.transform.parent = transform;
		view.transform.localPosition = new Vector3(0,0,-1);
		return view;
	}

	public bool isChallengeViewVisible{
		set{
			// The object is activated before Show, so Show runs on an active object.
			challengeRaceView.gameObject.SetActive(value);
			if(value){
				challengeRaceView.Show();
			}
		}
	}

	public bool isRandomViewVisible{
		set{
			randomRaceView.gameObject.SetActive(value);
            if (value)
            {
                randomRaceView.Show();
            }
		}
	}

	/// <summary>
	/// Any other type leaves both flags untouched but still shows the mask.
	/// </summary>
	public void SelectNPC(CareerRaceType type){
		_selectType = type;
		_selectedSpecialMask.SetActive(true);
		switch(type){
			case CareerRaceType.TasteRace:
				_selectedSpecialMask.transform.parent = challengeRaceView.transform;
				challengeRaceView.isSelected = true;
				randomRaceView.isSelected = false;
				break;
			case CareerRaceType.RandomRace:
				_selectedSpecialMask.transform.parent = randomRaceView.transform;
				challengeRaceView.isSelected = false;
				randomRaceView.isSelected = true;
				break;
		}
		// Reparenting keeps world position, so local position and scale are reset to centre the
		// mask on its new parent.
		_selectedSpecialMask.transform.localPosition = new Vector3(0,0,-4);
		_selectedSpecialMask.transform.localScale = new Vector3(1,1,1);
		_selectedSpecialMask.GetComponent<RectMesh>().Color = GameConstant.ColorsForCareerT[UserProfile.currentTier];
	}

	/// <summary>
	/// The signature matches CareerEvent.onNPCSelected, which passes the chosen level.
	/// </summary>
	public void HideSelectLight(CareerLevelWrapper level){
		challengeRaceView.isSelected = false;
		randomRaceView.isSelected = false;
		_selectedSpecialMask.SetActive(false);
	}
}
