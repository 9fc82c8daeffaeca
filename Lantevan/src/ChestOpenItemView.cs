using UnityEngine;
using System;
using System.Collections.Generic;
using Lantevan.JallaBex.Protocol.Common;

/// <summary>
/// One card of the chest-open dialog. It flies in face down; Open flips it to show its content (a
/// material with its gains, currency or a pack); ShowGetAnimation flies it up into the top bar.
/// </summary>
public class ChestOpenItemView : MonoBehaviour
{
	public enum ContentType
	{
		ContMaterial,
		ContCurrency,
		ContPackage
	}

	[SerializeField] private TouchableObject _touch;
	[SerializeField] private GameObject _back;
	[SerializeField] private GameObject _front;
	[SerializeField] private GameObject _mainCardMark;
	[SerializeField] private GameObject _materialBar;
	[SerializeField] private Sprite _materialIcon;
	[SerializeField] private GameObject _attributeBar;
	[SerializeField] private GameObject PrefabAttributeChangeItem;
	[SerializeField] private GameObject _currencyBar;
	[SerializeField] private AwardView _currencyAward;
	[SerializeField] private GameObject _packageBar;
	[SerializeField] private PackageIconView _packageView;
	[SerializeField] private NativeTextSprite _name;
	[SerializeField] private ChestStarsView _stars;

	private List<MaterialUpgradeAttrChangeItemView> _attributes = new List<MaterialUpgradeAttrChangeItemView>();
	private ContentType _contentType;
	private bool _isOpen;

	public int itemIndex { get; set; }

	void Awake()
	{
		for (int i = 0; i < 6; i++) {
			MaterialUpgradeAttrChangeItemView attribute = (Instantiate(PrefabAttributeChangeItem) as GameObject).GetComponent<MaterialUpgradeAttrChangeItemView>();
			attribute.transform.parent = _attributeBar.transform;
			attribute.transform.localScale = new Vector3(0.7f, 0.7f, 1);
			attribute.attributeType = (MaterialUpgradeAttrChangeItemView.AttributeType)i;
			_attributes.Add(attribute);
		}
	}

	public void SetClickEvent(Action action)
	{
		_touch.SetClickEvent(() => {
			if (action != null)
				action();
		});
	}

	public bool isMainCard {
		set {
			_mainCardMark.SetActive(value);
		}
	}

	public ContentType contentType {
		get {
			return _contentType;
		}
		set {
			_contentType = value;
			_materialBar.SetActive(value == ContentType.ContMaterial);
			_currencyBar.SetActive(value == ContentType.ContCurrency);
			_packageBar.SetActive(value == ContentType.ContPackage);
			// Currency has no name or level.
			_name.gameObject.SetActive(value != ContentType.ContCurrency);
			_stars.gameObject.SetActive(value != ContentType.ContCurrency);
		}
	}

	public TextureRegion materialIcon {
		set {
			_materialIcon.SetImageRegion(value);
		}
	}

	public PackageIconView packageView {
		get {
			return _packageView;
		}
	}

	public string matOrPackName {
		set {
			_name.text = value;
			_name.GetComponent<TextScaleFit>().Fit();
		}
	}

	/// <summary>
	/// Level n shows n + 1 stars in the level colour.
	/// </summary>
	public int matOrPackLevel {
		set {
			_stars.starsLevel = value;
			_stars.count = value + 1;
		}
	}

	public void SetCurrencyAward(AwardType type, int value)
	{
		_currencyAward.awardType = type;
		_currencyAward.awardValue = value;
	}

	public void SetAttributeChange(float maxSpeedChange, float weightChange, float gearBoxChange, float gripChange, float powerChange, float nitrousChange)
	{
		float[] values = { maxSpeedChange, weightChange, gearBoxChange, gripChange, powerChange, nitrousChange };
		int shown = 0;
		for (int i = 0; i < _attributes.Count; i++) {
			_attributes[i].gameObject.SetActive(values[i] > 0);
			if (values[i] > 0) {
				_attributes[i].attributeValue = values[i];
				_attributes[i].transform.localPosition = new Vector3(0, -14 * shown, -1);
				shown++;
			}
		}
	}

	public bool isOpen {
		get {
			return _isOpen;
		}
	}

	/// <summary>
	/// Face down, untouched scale; the content is set but hidden until Open.
	/// </summary>
	public void Reset()
	{
		iTween.Stop(gameObject);
		_isOpen = false;
		_back.SetActive(true);
		_front.SetActive(false);
		transform.localScale = Vector3.one;
	}

	/// <summary>
	/// The card moves from the chest to its place after delay seconds.
	/// </summary>
	public void Show(Vector3 from, Vector3 to, float delay)
	{
		transform.localPosition = from;
		iTween.MoveTo(gameObject, iTween.Hash("position", to, "islocal", true, "time", 0.3f, "delay", delay, "easetype", iTween.EaseType.easeOutExpo));
	}

	/// <summary>
	/// Flips the card: it narrows to nothing, turns face up and widens again.
	/// </summary>
	public void Open()
	{
		if (_isOpen)
			return;
		_isOpen = true;
		AudioController.Play("slideOut");
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0, 1, 1), "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "OnFlipHalf"));
	}

	void OnFlipHalf()
	{
		_back.SetActive(false);
		_front.SetActive(true);
		iTween.ScaleTo(gameObject, iTween.Hash("scale", Vector3.one, "time", 0.15f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// The card rises and shrinks away, as the top bar shows what was got.
	/// </summary>
	public void ShowGetAnimation()
	{
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", transform.localPosition + new Vector3(0, 300, 0), "islocal", true, "time", 0.6f, "easetype", iTween.EaseType.easeInCubic));
		iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(0.2f, 0.2f, 1), "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.easeInCubic));
	}
}
