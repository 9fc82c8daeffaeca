using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Base;

public class PreformanceSpeedLineEmitter : MonoBehaviour  {
	
	public GameObject PrefabPerformanceSpeedLine;

	private Pool<GameObject> _pool;
	
	private bool _running;
	
	private float _lastTime = -100;
	
	private int _count;
	
	void Awake(){
		_pool = new Pool<GameObject>(CreateSpeedLine);
		
		_pool.WhenBusy= o =>{
			o.gameObject.SetActive(true);
			// Each reused line starts at x 150 with a whole-number height from -20 to 19, and any
			// tween left on it is stopped.
			o.transform.localPosition = new Vector3(150,UnityEngine.Random.Range(-20,20),0);
			iTween.Stop(o);
		};
		
		_pool.WhenFree= o =>{
			o.SetActive(false);
			o.transform.localPosition = new Vector3(150,o.transform.localPosition.y,0);
		};
	}
	
	private GameObject CreateSpeedLine(){
		GameObject o = Instantiate(PrefabPerformanceSpeedLine)as GameObject;
		o.transform.parent=transform;
		o.transform.localPosition=new Vector3(0,0,0);
		o.transform.localScale =new Vector3(1,1,1);
		return o;
	}
	
	
	
	public void Show(Color color){
		gameObject.SetActive(true);
		
		StopAllCoroutines();
		// Frees lines from an earlier burst so the count starts again at zero.
		FreeThePool();
		_running = true;
		StartCoroutine(RoutineShow(color));
	}
	
	public void Hide(){
		StopAllCoroutines();
		FreeThePool();
		
		gameObject.SetActive(false);
		
		_running = false;
	}
	
	private void FreeThePool(){
		_pool.FreeAll();
		_count=0;
	}
	
	IEnumerator RoutineShow(Color color){
		StartCoroutine(RoutineEmitSpeedLines(color));
		yield return new WaitForSeconds(0.5f);
		Hide();
	}
	
	IEnumerator RoutineEmitSpeedLines(Color color){
		
		
		// _lastTime carries over between bursts, so a Show within 0.08 s of the last emission
		// emits nothing.
		while(_running && _count<5 && Time.time-_lastTime>=0.08f){
			_count ++;
			_lastTime=Time.time;
		
			GameObject go = _pool.GetFreeElement();
			go.GetComponent<RectMesh>().Color = color;
			go.transform.localScale = new Vector3(1,1,1);
			AniSpeedLine(go);
			yield return new WaitForSeconds(0.08f);
		}
	}
	
	void AniSpeedLine(GameObject go){
		iTween.MoveTo(go,iTween.Hash(
					"position",new Vector3(-150f,go.transform.localPosition.y,0),
					"islocal",true,
					"time",0.4f,
					"easetype",iTween.EaseType.linear,
					"oncompletetarget",gameObject,
					"oncomplete","OnAniSpeedLineComplete",
					"oncompleteparams",go));
	}
	
	void OnAniSpeedLineComplete(GameObject go){
		_pool.FreeElement(go);
		
		// Lets the loop emit again while the burst is still running.
		_count --;
	}
}
