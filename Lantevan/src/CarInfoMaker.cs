/*
 * Shows a floating info board for the player's car, and one for the opponent when an opponent
 * profile exists, once racing data finishes loading, and hides them when the race controller
 * signals ready. Awake hooks both static events and OnDestroy unhooks them, so the handlers run
 * only while this component lives. Boards are instantiated from a prefab and grouped under one
 * wrapper transform, which callers can re-parent through SetParent.
 */
using UnityEngine;

public class CarInfoMaker : MonoBehaviour {
	private CarInfoBoard _myInfoBoard;
	private CarInfoBoard _oppInfoBoard;

	private Transform _wrapper;

	//==================================================
    //  Properties
    //==================================================
	public Transform transformWrapper{
		get{
			// Created on first access and left at scene root until SetParent moves it; Unity's
			// null check also rebuilds the wrapper if it was destroyed.
			if(_wrapper == null){
				_wrapper = new GameObject("CarInfoWrapper").transform;
			}
			return _wrapper;
		}
	}

	//==================================================
    //  Lifecycle
    //==================================================
	void Awake () {
		RacingLoader.delegateOnLoadFinished += OnLoadDone;
		RacingController.delegateOnReady += OnReady;
	}

	void OnDestroy(){
		RacingLoader.delegateOnLoadFinished -= OnLoadDone;
		RacingController.delegateOnReady -= OnReady;
	}

	//==================================================
    //  Api
    //==================================================
    public void SetParent(Transform tran){
		transformWrapper.parent = tran;
		// Resets the offset so the wrapper sits exactly on the new parent's origin.
		transformWrapper.localPosition = new Vector3(0,0,0);
	}

	//==================================================
    //  private method
    //==================================================
	void OnLoadDone(RacingLoader.Context context){
		{//create my car Info
			CarProfile p = RacingController.myCarProfile;
			
			CarInfoBoard board = CreateCarInfoBoard();
			// Each board goes under the wrapper, so moving the wrapper moves every board together.
			board.transform.parent = transformWrapper;
			board.type = p.Constant.types;
			board.brand = p.Constant.brands;
			board.tPanel.tNumber = p.T + 1;
            board.tPanel.carScore = (int)p.score;
			board.SetToolsInfo(RacingController.myToolsInfo);
			board.logoName = p.Constant.logoName;
            board.Show(GameConstant.StartPositionOfMyCar + 0.8f * Vector3.forward, true);
            
			_myInfoBoard = board;
		}
		
		CarProfile cp = RacingController.oppCarProfile;
		
		// With no opponent profile no opponent board is built and _oppInfoBoard stays null, which
		// OnReady checks for.
		if(cp != null){
			//create oppCar Info
			CarInfoBoard board = CreateCarInfoBoard();
			board.transform.parent = transformWrapper;
			board.type = cp.Constant.types;
			board.brand = cp.Constant.brands;
			board.tPanel.tNumber = cp.T + 1;
            board.tPanel.carScore = (int)cp.score;
			board.SetToolsInfo(RacingController.oppTools);
			board.logoName = cp.Constant.logoName;
            board.Show(GameConstant.StartPositionOfOppCar + new Vector3(-1, 0.5f, 1.7f) ,false);
            
			_oppInfoBoard = board;
		}
	}
	
	void OnReady(){
		// Relies on OnLoadDone having run first; the player's board is always built there, so only
		// the opponent board needs a null check.
		_myInfoBoard.Hide();
		
		if(_oppInfoBoard != null){
			_oppInfoBoard.Hide();
		}
	}
	
	CarInfoBoard CreateCarInfoBoard(){
        GameObject prefab = UIPrefabManager.Load("Race/CarInfoBoard", false, false);
	    GameObject go = Instantiate(prefab) as GameObject;
		CarInfoBoard board = go.GetComponent<CarInfoBoard>();
		return board;
	}
}
