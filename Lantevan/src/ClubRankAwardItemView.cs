/*
 * Shows one row of a club ranking reward table: a single rank or a rank range, the reward icon and
 * amount, and a selected state. SetRankRange sets the rank text and its base colours, and it
 * stores the upper bound in _toRange. SetAward then uses _toRange to pick the icon tier, so
 * SetRankRange should be called first. The isSelected setter switches between a highlight colour
 * and the base colour stored in _originalColorIndex.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class ClubRankAwardItemView : MonoBehaviour {

	[SerializeField]
	private GameObject _rankNumberBg;
	[SerializeField]
	private NativeTextSprite _rankNumber;

	[SerializeField]
	private Sprite _rewardImage;
	[SerializeField]
	private NativeTextSprite _rewardAmount;
	[SerializeField]
	private GameObject _selectedBg;

	/// <summary>
	/// Index into _rewardTextClolor of the non-selected reward colour: 0 for a single rank, 1 for a
	/// range. isSelected uses it to restore that colour on deselect.
	/// </summary>
	private int _originalColorIndex;

	private static Color[] _rankNumberColor =new Color[]{
		new Color(((float)253)/255f,((float)240)/255f,((float)206)/255f),
		new Color(((float)224)/255f,((float)224)/255f,((float)224)/255f),
		new Color(((float)209)/255f,((float)163)/255f,((float)139)/255f),
		new Color(((float)217)/255f,((float)236)/255f,((float)242)/255f)
	};
	private static Color[] _rewardTextClolor = new Color[]{
		new Color(((float)173)/255f,((float)188)/255f,((float)201)/255f),
		new Color(((float)128)/255f,((float)138)/255f,((float)148)/255f),
		new Color(((float)217)/255f,((float)235)/255f,((float)241)/255f),
	};

	[SerializeField]
	private TextureRegion[] cashTextures = new TextureRegion[3];
	[SerializeField]
	private TextureRegion[] goldTextures = new TextureRegion[3];
	[SerializeField]
	private TextureRegion[] illegalTextures = new TextureRegion[3];

	/// <summary>
	/// Upper bound of the last rank range given. It picks the icon tier in SetAward and decides
	/// whether isSelected also recolours the rank number.
	/// </summary>
	private int _toRange = 1;

	public void SetRankRange(int from ,int to){
		// For a single rank, the rank number itself picks its colour (rank 2 uses
		// _rankNumberColor[1]). A range such as 4-10 shows "4-10" with the fourth colour and no
		// number background.
		if(to == from){
			_rankNumberBg.SetActive(true);
			_rankNumber.text = to.ToString();
			_rankNumber.textMesh.Color = _rankNumberColor[to-1];
			_rewardAmount.textMesh.Color = _rewardTextClolor[0];
			_originalColorIndex = 0;
		}else{
			_rankNumberBg.SetActive(false);
			_rankNumber.text = from.ToString()+"-"+to.ToString();
			_rankNumber.textMesh.Color = _rankNumberColor[3];
			_rewardAmount.textMesh.Color = _rewardTextClolor[1];
			_originalColorIndex = 1;
		}
		_rankNumber.GetComponent<TextScaleFit>().Fit();
		// Applies the current selection state again, because the branches above have just replaced
		// the text colours.
		isSelected = _isSelf;
		_toRange = to;
	}


	private AwardType _awardType;

	public AwardType awardType{
		get{return _awardType;}
	}

	public void SetAward(AwardType type, int num){
		int texIndex = 0;
		_awardType = type;
		// Icon tier comes from the range's upper bound: 1 gives 0, 2 or 3 gives 1, anything else
		// gives 2. For example, range 4-10 gives _toRange 10 and tier 2.
		switch(_toRange){
			case 1: texIndex = 0; break;
			case 2:
			case 3: texIndex = 1; break;
			default: texIndex = 2;break;
		}
		switch(type){
			case AwardType.Dollor:_rewardImage.SetImageRegion(cashTextures[texIndex]);break;
			case AwardType.Gold:_rewardImage.SetImageRegion(goldTextures[texIndex]);break;
			case AwardType.IllegalCoin:_rewardImage.SetImageRegion(illegalTextures[texIndex]);break;
			// Any other award type clears the reward image.
			default:_rewardImage.SetImageRegionToNull();break;
		}
		_rewardAmount.text = num.ToString();
		_rewardAmount.GetComponent<TextScaleFit>().Fit();
	}
	private bool _isSelf;
	public bool isSelected{
		set{
			_isSelf = value;
			_selectedBg.SetActive(value);
			if(value){
				_rewardAmount.textMesh.Color = _rewardTextClolor[2];
				// The rank number is recoloured only when the upper bound is above 3.
				if(_toRange>3){
					_rankNumber.textMesh.Color = _rewardTextClolor[2];
				}
			}else{
				_rewardAmount.textMesh.Color = _rewardTextClolor[_originalColorIndex];
				if(_toRange > 3){
					_rankNumber.textMesh.Color = _rewardTextClolor[_originalColorIndex];
				}
			}

		}
	}

	[SerializeField]
	private GameObject _line;
	public bool showLine{
		set{
			_line.SetActive(value);
		}
	}
}
