/*
 * Pulses two tutorial highlights. Show starts the master pulse only when TutorialController
 * reports the upgrade tutorial is due, and sets the in-tutorial flag. AniAttributeHighLight acts
 * only while that flag is set: it positions its highlight by the current assembly, marks the
 * tutorial done and starts a second pulse. Hide stops every tween on this object and resets both
 * alphas.
 */
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceBasic;

public class TutorialUpgradeMasterBinding : MonoBehaviour
{
	[SerializeField]
	private Sprite _masterHighLight;
	[SerializeField]
	private Sprite _attributeHighLight;
	private bool _inTutorial;

	private void Awake()
	{
		_masterHighLight.meshWrapper.alpha = 0f;
		_attributeHighLight.meshWrapper.alpha = 0f;
	}

	public void Show()
	{
		if (!TutorialController.CheckUpgradeMasterTutorial())
		{
			return;
		}
		
		AniMasterHighLight();
		_inTutorial = true;
	}

	public void Hide()
	{
		iTween.Stop(gameObject);
		_masterHighLight.meshWrapper.alpha = 0f;
		_attributeHighLight.meshWrapper.alpha = 0f;
		_inTutorial = false;
	}

	private void AniMasterHighLight()
	{
		iTween.StopByName(gameObject, "AniMasterHighLight");
		_masterHighLight.meshWrapper.alpha = 0f;
		// These pulses ignore time scale, so they keep running while the game is paused or slowed.
		iTween.ValueTo(gameObject, iTween.Hash(new object[]
		{
			"from", 0,
			"to", 1,
			"onupdate", "OnAniMasterUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"ignoretimescale", true,
			"name", "AniMasterHighLight"
		}));
	}

	private void OnAniMasterUpdate(float t)
	{
		_masterHighLight.meshWrapper.alpha = t;
	}

	public void AniAttributeHighLight()
	{
		if (!_inTutorial)
		{
			return;
		}
		
		// Gearbox places the highlight at y -89 instead of 22; x stays at -333.5.
		if (GarageController.currentAssembly == CarAssembly.GearBox)
		{
			_attributeHighLight.transform.localPosition = new Vector3(-333.5f, -89f);
		}
		else
		{
			_attributeHighLight.transform.localPosition = new Vector3(-333.5f, 22f);
		}

		// The tutorial is recorded as done as soon as the attribute highlight first shows.
		TutorialController.MarkDone(TutorialController.TriggerTutorial.UpgradeMaster);
		iTween.StopByName(gameObject, "AniAttributeHighLight");
		_attributeHighLight.meshWrapper.alpha = 0f;
		iTween.ValueTo(gameObject, iTween.Hash(new object[]
		{
			"from", 0,
			"to", 1,
			"onupdate", "OnAniAttributeUpdate",
			"looptype", iTween.LoopType.pingPong,
			"islocal", true,
			"time", 0.5f,
			"ignoretimescale", true,
			"name", "AniAttributeHighLight"
		}));
	}

	public void HideAttributeHighLight()
	{
		iTween.StopByName(gameObject, "AniAttributeHighLight");
		_attributeHighLight.meshWrapper.alpha = 0f;
	}

	private void OnAniAttributeUpdate(float t)
	{
		_attributeHighLight.meshWrapper.alpha = t;
	}
}
