/*
 * Configures one rank-reward entry as a chest, a car-component material or a plain award type. It
 * sets the award view's type and amount, shows or hides the star row, and scales the icon relative
 * to _defaultScale.
 */
using Lantevan.JallaBex.Protocol.Common;
using UnityEngine;

public class Race3v3RankAwardBonusItemView : MonoBehaviour
{
    public ChestStarsView starsView;

    public AwardView award;

    [SerializeField]
    private float _defaultScale = 0.2f;

    public void InitailChest(int amount, ChestType chestType, int starLevel)
    {
        award.awardType = AwardType.Chest;
        award.awardValue = amount;
        starsView.Show();
        starsView.isMaterial = false;
        starsView.count = starLevel;
        starsView.type = chestType;
        award.chestType = chestType;
        // Chest icons use half the default scale; with the default of 0.2, that gives 0.1.
        award.icon.transform.localScale = new Vector3(_defaultScale / 2, _defaultScale / 2, 1.0f);
    }

    public void InitailMaterial(int amount, long materialId, int starLevel)
    {
        award.awardType = AwardType.CarComponent;
        award.awardValue = amount;
        starsView.Show();
        starsView.isMaterial = true;
        starsView.count = starLevel;
        award.materialId = materialId;
        // Material icons use 0.85 of the default scale; with 0.2, that gives 0.17.
        award.icon.transform.localScale = new Vector3(_defaultScale * 0.85f, _defaultScale * 0.85f, 1.0f);
    }

    public void Initail(AwardType type, int amount)
    {
        award.awardType = type;
        award.awardValue = amount;
        // Plain awards hide the stars and use the full default scale, 0.2 by default.
        starsView.Hide();
        award.icon.transform.localScale = new Vector3(_defaultScale, _defaultScale, 1.0f);
    }
}
