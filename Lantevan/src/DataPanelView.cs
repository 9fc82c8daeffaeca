/*
 * Runs the bonus-breakdown panel of the race result screen, which has six bonus rows plus a total
 * row and a reputation row. Awake sets the row labels and creates the reputation view. AniInit
 * sums the six row values into the total, hides the panel and resets every row. AniMoveLeft then
 * shows the panel and slides it in. When that slide ends, iTween calls AniItems, which rolls the
 * numbers, staggers the rows in and lights them. Row bonuses must be set before AniInit.
 */
using UnityEngine;
using Lantevan.JallaBex.Protocol.Common;

public class DataPanelView : MonoBehaviour
{
    public BonusValueSetter decalBonus;
    public BonusValueSetter goodShifts;
    public BonusValueSetter greatShifts;
    public BonusValueSetter perfectShifts;
    public BonusValueSetter perfectStart;
    public BonusValueSetter raceBonus;
    public BonusValueSetter totalBonus;
    public BonusValueSetter reputationBonus;

    [SerializeField]
    private GameObject PrefabReputationView;

    private GloryView _reputationView;

    /// <summary>
    /// Pushes one award type to the six bonus rows and the total row; reputationBonus is left out,
    /// so it keeps the Reputation type set in Awake.
    /// </summary>
    public AwardType awardType
    {
        set
        {
            decalBonus.awardType = value;
            goodShifts.awardType = value;
            greatShifts.awardType = value;
            perfectShifts.awardType = value;
            perfectStart.awardType = value;
            raceBonus.awardType = value;
            totalBonus.awardType = value;
        }
    }

    void Awake()
    {
        decalBonus.label = StringConfig.GetString("LabelDECALBONUS");
        goodShifts.label = StringConfig.GetString("LabelGoodShifts");
        greatShifts.label = StringConfig.GetString("LabelGreatShifts");
        perfectShifts.label = StringConfig.GetString("LabelPerfectShifts");
        perfectStart.label = StringConfig.GetString("LabelPerfectStart");
        raceBonus.label = StringConfig.GetString("LabelRaceBonus");

        reputationBonus.awardType = AwardType.Reputation;
        // Reading reputationView here creates the prefab instance through the lazy getter, so
        // PrefabReputationView must be assigned before Awake.
        reputationView.transform.localPosition = new Vector3(20.3f, 1f, 0f);
    }

    public void AniInit()
    {
        // The total is recomputed from the six row values on every call; it is never read from the
        // rows' own previous total.
        totalBonus.bonus = decalBonus.bonus
            + goodShifts.bonus
            + greatShifts.bonus
            + perfectShifts.bonus
            + perfectStart.bonus
            + raceBonus.bonus;

        this.gameObject.SetActive(false);
        decalBonus.AniInit();
        goodShifts.AniInit();
        greatShifts.AniInit();
        perfectShifts.AniInit();
        perfectStart.AniInit();
        raceBonus.AniInit();
        totalBonus.AniInitForTotalBonus();
        reputationBonus.AniInitForTotalBonus();
    }

    public void AniMoveLeft()
    {
        this.gameObject.SetActive(true);
        // MoveFrom puts the panel at local (580,-6,-1) and eases it back to its current position
        // over 0.5s. On completion iTween sends "AniItems" to this gameObject by name, which is
        // how the private AniItems method gets called.
        iTween.MoveFrom(this.gameObject, iTween.Hash("islocal", true, "position", new Vector3(580f, -6f, -1f), "time", _timeAniMoveLeft, "EaseType", iTween.EaseType.easeOutExpo, "oncomplete", "AniItems", "oncompletetarget", this.gameObject));
    }

    float _timeAniMoveLeft = 0.5f;
    float _timeInterval = 0.2f;

    void AniItems()
    {
        StartCoroutine(_AniItems());
    }

    /// <summary>
    /// Total and reputation start rolling at once, and rows slide in bottom-up from raceBonus to
    /// decalBonus, 0.2s apart. The fifth interval puts decalBonus at 1.0s; one more second later,
    /// at 2.0s, all six rows light together.
    /// </summary>
    System.Collections.IEnumerator _AniItems()
    {

        totalBonus.AniRollNumber();
        reputationBonus.AniRollNumber();
        raceBonus.AniMoveLeft();
        yield return new WaitForSeconds(_timeInterval);
        perfectStart.AniMoveLeft();
        yield return new WaitForSeconds(_timeInterval);
        perfectShifts.AniMoveLeft();
        yield return new WaitForSeconds(_timeInterval);
        greatShifts.AniMoveLeft();
        yield return new WaitForSeconds(_timeInterval);
        goodShifts.AniMoveLeft();
        yield return new WaitForSeconds(_timeInterval);
        decalBonus.AniMoveLeft();

        yield return new WaitForSeconds(1);

        raceBonus.AniLight();
        perfectStart.AniLight();
        perfectShifts.AniLight();
        greatShifts.AniLight();
        goodShifts.AniLight();
        decalBonus.AniLight();
    }

    /// <summary>
    /// The view is built once on first access, parented under the reputation row at 0.8 scale with
    /// its level display off, and reused after that.
    /// </summary>
    public GloryView reputationView
    {
        get
        {
            if (_reputationView == null)
            {
                _reputationView = ((GameObject)Instantiate(PrefabReputationView)).GetComponent<GloryView>();
                _reputationView.transform.parent = reputationBonus.transform;
                _reputationView.transform.localScale = new Vector3(0.8f, 0.8f, 1);
                _reputationView.showLevel = false;
            }
            return _reputationView;
        }
    }
}
