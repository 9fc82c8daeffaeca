/*
 * Makes every Sprite9 and Sprite under this object pulse in brightness to draw attention during
 * the tutorial. Setting isFlash to true while the object is active, or enabling it while flagged,
 * runs Flash. Flash moves the object forward in z, swaps child shaders to the color-add shader and
 * starts the pulse coroutine. Clearing isFlash only stops the coroutine. OnDestroy resets child
 * tints, and DestroySelf puts z back before removing the component.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialBehaviour : MonoBehaviour
{
	private bool _flash;
	public bool flashGrey = false;
	public float maxAlpha = 0.24f;
    /// <summary>
    /// _z keeps the z saved by the first MoveUp. _hasUp makes MoveUp save it only once and MoveDown
    /// restore it only once.
    /// </summary>
    private float _z;
    private bool _hasUp = false;
	void OnEnable()
    {
		if(isFlash)
        {
			Flash();
		}
	}
	
	void OnDestroy()
    {
		ResetAll();
	}
	
	public bool isFlash
    {
		get
        {
			return _flash;
		}
		set
        {
			_flash = value;
			if(value && gameObject.activeInHierarchy){
				Flash();
			}else{
				// Only the pulse stops here; shaders, tints and the raised z stay as they are
				// until ResetAll or DestroySelf.
				StopAllCoroutines();
			}
		}
	}
	
	void Flash()
    {
		// Stopping first means a second Flash restarts the pulse from zero instead of running two
		// pulses at once.
		StopAllCoroutines();
        MoveUp();
		StartCoroutine(RoutineFlash());
	}
	
	void ResetAll()
    {
		// Only the tint is reset here, not the shader: children on the color-add shader get black,
		// the rest get white.
		Sprite9[] listSprite9 = GetComponentsInChildren<Sprite9>();
		for(int i = 0; i < listSprite9.Length; i++){
			if(listSprite9[i].shader.name=="JallaBex/UI/SpriteColorAdd"){
				listSprite9[i].meshWrapper.Color = Color.black;
			}else{
				listSprite9[i].meshWrapper.Color = Color.white;
			}
		}
		
		Sprite[] listSprite = GetComponentsInChildren<Sprite>();
		for(int i = 0; i < listSprite.Length; i++){
			if(listSprite[i].shader.name=="JallaBex/UI/SpriteColorAdd"){
				listSprite[i].meshWrapper.Color = Color.black;
			}else{
				listSprite[i].meshWrapper.Color = Color.white;
			}
		}
	}
	
	IEnumerator RoutineFlash()
    {
		float intensive = 0f;
		int count = 1;
		
		Sprite9[] list = GetComponentsInChildren<Sprite9>();
		for(int i = 0; i < list.Length; i++){
			// Children already on the grey-scale shader keep it unless flashGrey is set.
			if(list[i].shader.name!="DragRacing/GreyScale" || flashGrey){
                list[i].ChangeShaderTo("JallaBex/UI/SpriteColorAdd");
			}
		}
		Sprite[] listSprite = GetComponentsInChildren<Sprite>();
		for(int i = 0; i < listSprite.Length; i++){
			if(listSprite[i].shader.name!="DragRacing/GreyScale" || flashGrey){
                listSprite[i].ChangeShaderTo("JallaBex/UI/SpriteColorAdd");
			}
		}
		
		while(true)
        {
			for(int i = 0; i < list.Length; i++)
            {
				list[i].meshWrapper.Color = new Color(intensive, intensive, intensive, 1);
			}
			for(int i = 0; i < listSprite.Length; i++)
            {
				listSprite[i].meshWrapper.Color = new Color(intensive, intensive, intensive, 1);
			}
			// Intensity moves by maxAlpha per second in the current direction, so one rise from 0
			// to maxAlpha takes about a second. At 60 fps with 0.24 that is 0.004 per frame. The
			// direction flips only after the value passes maxAlpha or drops below 0, so it can
			// overshoot by one frame's step.
			intensive += count * Time.deltaTime * maxAlpha * 1f;
			if(intensive > maxAlpha)
            {
                count = -1;
            }
			else if(intensive < 0)
            {
                count = 1;
            }
			yield return 0;
		}
	}
    void MoveUp()
    {
        if (!_hasUp)
        {
            _z = transform.position.z;
            // The new z is set in world space, and the old world z is what MoveDown restores.
            transform.position = new Vector3(transform.position.x, transform.position.y, -195f);
            _hasUp = true;
        }
    }

    void MoveDown()
    {
        if (_hasUp) {
            _hasUp = false;
            transform.position = new Vector3(transform.position.x, transform.position.y, _z);
        }
    }

    public void DestroySelf() {
        MoveDown();
        Destroy(this);
    }
}
