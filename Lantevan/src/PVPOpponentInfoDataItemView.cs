using UnityEngine;

/// <summary>
/// One row of opponent stats: a label and a number, shown as an integer or a percentage.
/// </summary>
public class PVPOpponentInfoDataItemView : MonoBehaviour
{
    [SerializeField]
    NativeTextSprite _dataName;

    [SerializeField]
    NativeTextSprite _data;

    bool _isRate;

    public string dataName{
        set{
            _dataName.SetTextWithLimitWidth(value, 130f);
        }
    }

    public bool isRate{
        get{
            return _isRate;
        }
        set{
            _isRate = value;
        }
    }
	
	/// <summary>
	/// Rates are fractions: 0.456 shows "45%". Both forms truncate instead of rounding.
	/// </summary>
	public float dataScore{
		set{
			if(isRate)
                _data.text = (int)(value*100) + "%";
            else
                _data.text = ((int)value).ToString();
		}
	}
}
