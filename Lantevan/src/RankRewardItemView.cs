/*
 * Shows one row of a rank reward list: the rank number, its award, chest stars and a selection
 * background.
 */
using UnityEngine;

public class RankRewardItemView : MonoBehaviour
{
    public ChestStarsView starsView;
    public AwardView award;
    [SerializeField]
    private NativeTextSprite _titleNum;
    [SerializeField]
    private GameObject _selectBg;

    /// <summary>
    /// Ranks 1 to 3 take ColorsForRankNumber[0] to [2]; for example, rank 2 uses index 1. Every
    /// rank above 3 shares index 3, and the rank is expected to be at least 1.
    /// </summary>
    public int rankNumber
    {
        set
        {
            _titleNum.text = value.ToString();
            if (value <= 3)
            {
                _titleNum.textMesh.Color = GameConstant.ColorsForRankNumber[value - 1];
            }
            else
            {
                _titleNum.textMesh.Color = GameConstant.ColorsForRankNumber[3];
            }
        }
    }

    public bool isSelect
    {
        set
        {
            _selectBg.SetActive(value);
        }
    }
}
