/*
 * Shows an eight-seat knockout bracket. Awake builds eight leaf nodes and seven match views, then
 * links them into a tree. SetupTree applies a full snapshot of the race. Between snapshots, two
 * static delegates on EliminationMatchController deliver player joins and submitted results, and
 * the handlers update single nodes. A countdown coroutine updates the timer text and, when it
 * expires, runs a callback that can call StartTimeCount() again, which reads the controller's
 * shared static state to choose the next label. The treeStatus and timeStatus setters move, scale
 * and toggle objects to emphasise one tier and pick what the middle bar shows.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.RaceElimination;
using Lantevan.Jallabex.Protocol.Race;
using Lantevan.JallaBex.Protocol.Common;


/// <summary>
/// Needs the tree built in Awake before any other member runs, because the setters and handlers
/// index the node lists and dereference _top1 directly.
/// </summary>
public class EliminationTreeView : MonoBehaviour
{
    /// <summary>
    /// Instantiated eight times by CreateLeafUser, once per seat, and must carry an
    /// EliminationTreeNode component.
    /// </summary>
    [SerializeField]
    private GameObject PrefabEliminationTreeNode;

    /// <summary>
    /// Instantiated by CreateNodeUser for layers 2, 3 and 4 (four, two and one copies), and must
    /// carry a MatcherResultView component.
    /// </summary>
    [SerializeField]
    private GameObject PrefabMatcherResultView;

    /// <summary>
    /// Selects which tier the treeStatus setter enlarges to 1.3 scale; the other tiers go back to
    /// scale 1.
    /// </summary>
    public enum TreeStatus
    {
        InTop8,
        InTop4,
        InTop2,
        InTop1,
    }

    /// <summary>
    /// The first two values keep the timed middle bar and change its caption; the other four switch
    /// to the untimed bar and show one fixed label.
    /// </summary>
    public enum TimeStatus
    {
        WaitingOpponent,
        BeginIn,
        YouWin,
        YouLose,
        StartingSoon,
        WaitingOpponentWithoutTime,
    }

    /// <summary>
    /// Root of the bracket, created in CreateTop1; its children are the two views in _top2List.
    /// </summary>
    private MatcherResultView _top1;

    /// <summary>
    /// Parent container for the eight leaf nodes; CreateTop8 and the treeStatus setter both set its
    /// local position.
    /// </summary>
    [SerializeField]
    private GameObject _top8Bar;

    [SerializeField]
    private GameObject _top4Bar;

    [SerializeField]
    private GameObject _top2Bar;

    [SerializeField]
    private GameObject _top1Bar;

    /// <summary>
    /// Value and type are written only by SetAward.
    /// </summary>
    [SerializeField]
    private AwardView _top1Award;

    [SerializeField]
    private AwardView _top2AwardLeft;

    /// <summary>
    /// Always receives the same type and value as _top2AwardLeft.
    /// </summary>
    [SerializeField]
    private AwardView _top2AwardRight;

    /// <summary>
    /// Moved vertically by the treeStatus setter so the timer sits beside the emphasised tier.
    /// </summary>
    [SerializeField]
    private GameObject _timeBar;

    /// <summary>
    /// Caption on the timed bar; _time holds the remaining-time text that the timeRemain setter
    /// writes.
    /// </summary>
    [SerializeField]
    private NativeTextSprite _timeDes;

    [SerializeField]
    private NativeTextSprite _time;

    /// <summary>
    /// Indexed by seat position 0 to 7, the same index that SetupTree and OnUserJoin use.
    /// </summary>
    private List<EliminationTreeNode> _top8List = new List<EliminationTreeNode>();
    /// <summary>
    /// Indexed 0 to 3; view i holds seats 2i and 2i+1 (see CreateTree).
    /// </summary>
    private List<MatcherResultView> _top4List = new List<MatcherResultView>();
    private List<MatcherResultView> _top2List = new List<MatcherResultView>();

    /// <summary>
    /// _onDone and _targetTime keep the latest countdown so ReStartTimeCount can resume it after
    /// the object is re-enabled.
    /// </summary>
    private Action _onDone;
    private DateTime _targetTime;

    /// <summary>
    /// Only one of the two middle bars is active at a time; the timeStatus setter swaps them.
    /// </summary>
    [SerializeField]
    private GameObject _middleBarWithTime;

    [SerializeField]
    private GameObject _middleBarWithNoTime;

    [SerializeField]
    private NativeTextSprite _youWin;

    [SerializeField]
    private NativeTextSprite _youLose;

    [SerializeField]
    private NativeTextSprite _startingSoon;

    [SerializeField]
    private NativeTextSprite _waitingOpponent;

    [SerializeField]
    private GameObject _top1CupBar;

    private TreeStatus _treeStatus;
    private TimeStatus _timeStatus;

    /// <summary>
    /// Holds the last remaining time shown; ReStartTimeCount writes this field directly before
    /// restarting.
    /// </summary>
    private TimeSpan _timeRemain;

    /// <summary>
    /// Order matters: CreateTree must run before the treeStatus setter, which iterates the lists
    /// and uses _top1. Setting _targetTime to now means the first OnEnable computes a span of zero
    /// or less, so the countdown finishes at once, shows "0 S" and calls no callback.
    /// </summary>
    private void Awake()
    {
        CreateTree();

        treeStatus = TreeStatus.InTop8;

        SetAward(AwardType.Gold, 0, 0);

        _targetTime = DateTime.Now;

        // The delegates are static, so OnDestroy must remove these handlers or the controller
        // would keep calling into a destroyed component.
        EliminationMatchController.delegateOnUserJoin += OnUserJoin;
        EliminationMatchController.delegateOnUserStatusUpdate += OnUserStatusUpdate;
    }

    private void OnDestroy()
    {
        EliminationMatchController.delegateOnUserJoin -= OnUserJoin;
        EliminationMatchController.delegateOnUserStatusUpdate -= OnUserStatusUpdate;
    }

    /// <summary>
    /// Maps a round and seat to the child slot filled in that round, and passes the parent match
    /// view back through resultNode. Example: round 2 with seat 5 gives index 2 and an odd seat, so
    /// it returns the right child of _top4List[2] (leaf 5). Round 3 with seat 5 gives index 1, and
    /// 5/2=2 is even, so it returns the left child of _top2List[1]. Any round other than 2, 3 or 4
    /// returns null.
    /// </summary>
    private EliminationTreeNode GetTreeNode(int round, int userPos, out EliminationTreeNode resultNode)
    {
        resultNode = null;

        if (round == 2)
        {
            var index = userPos / 2;
            var bleftNode = userPos % 2 == 0;
            resultNode = _top4List[index];
            return bleftNode ? _top4List[index].leftChild : _top4List[index].rightChild;
        }

        if (round == 3)
        {
            var index = userPos / 4; 
            var bleftNode = userPos / 2 % 2 == 0;
            resultNode = _top2List[index];
            return bleftNode ? _top2List[index].leftChild : _top2List[index].rightChild;
        }

        if (round == 4)
        {
            var bleftNode = userPos / 8 % 2 == 0;
            resultNode = _top1;
            return bleftNode ? _top1.leftChild : _top1.rightChild;
        }

        return null;
    }

    /// <summary>
    /// The returned child is only used to reject unknown rounds; the view that gets redrawn is the
    /// parent match view from resultNode.
    /// </summary>
    private void OnUserStatusUpdate(PublishSubmitEliminationResult result)
    {
        EliminationTreeNode resultNode = null;
        var node = GetTreeNode(result.Round, result.Pos, out resultNode);
        if (node == null)
        {
            return;
        }

        // Looks up the live match by seat; if the controller has none, the event is dropped
        // without updating anything.
        var match = EliminationMatchController.FindCurrentRacingMatcher(result.Pos);
        if (match == null)
        {
            return;
        }

        // The cast works because resultNode is always one of the MatcherResultView instances
        // assigned in GetTreeNode.
        UpdateView(match, resultNode as MatcherResultView);
    }

    /// <summary>
    /// Chooses the middle-bar state from controller state, checked in this priority: own loss, own
    /// win, StartSoon, WaitPlayerSubmit. Each of these sets a fixed label and returns without a
    /// countdown. Only the remaining cases count down to EliminationMatchController.targetTime.
    /// </summary>
    private void StartTimeCount()
    {
        // This local shadows the timeStatus property, so the early branches need "this." to reach
        // the setter. The later plain assignments change only the local, which the overload then
        // applies.
        var timeStatus = TimeStatus.BeginIn;

        if (EliminationMatchController.myStatus == MathResult.LOST)
        {
            this.timeStatus = TimeStatus.YouLose;

            EliminationMatchController.ShowVSDialog(EliminationVSDialog.Status.Lose);

            return;
        }

        if (EliminationMatchController.myStatus == MathResult.WIN)
        {
            this.timeStatus = TimeStatus.YouWin;

            EliminationMatchController.ShowVSDialog(EliminationVSDialog.Status.Win);

            return;
        }

        if (EliminationMatchController.raceStatus == EliminationMatchController.RaceStatus.StartSoon)
        {
            this.timeStatus = TimeStatus.StartingSoon;

            return;
        }

        if (EliminationMatchController.raceStatus == EliminationMatchController.RaceStatus.WaitPlayerSubmit)
        {
            this.timeStatus = TimeStatus.WaitingOpponentWithoutTime;

            EliminationMatchController.ShowVSDialog(EliminationVSDialog.Status.WaitingOpponent);

            return;
        }

        // WaitGameStart also opens the VS dialog in countdown mode; any other race status counts
        // down under the waiting caption.
        if (EliminationMatchController.raceStatus == EliminationMatchController.RaceStatus.WaitGameStart)
        {
            timeStatus = TimeStatus.BeginIn;

            EliminationMatchController.ShowVSDialog(EliminationVSDialog.Status.TimeCount);
        }
        else
        {
            timeStatus = TimeStatus.WaitingOpponent;
        }

        // If the target time has already passed, the overload runs this callback at once,
        // synchronously. Otherwise the coroutine runs it when the countdown reaches zero.
        StartTimeCount(timeStatus, EliminationMatchController.targetTime - DateTime.Now, delegate
                       {
            // The race status is read when the countdown ends, not when it started, so a status
            // change during the wait changes which branch runs.
            if (EliminationMatchController.raceStatus == EliminationMatchController.RaceStatus.WaitGameStart)
            {
                EliminationMatchController.ToRacing();
            }
            else if (EliminationMatchController.raceStatus == EliminationMatchController.RaceStatus.WaitPlayerJoin)
            {
                // After the join wait ends, this method runs again so it can pick the next label
                // from the updated controller state.
                EliminationMatchController.EndWaitPlayerJoin();
                this.StartTimeCount();
            }

        });
    }

    /// <summary>
    /// Unity stops coroutines when the object is deactivated, so enabling it again resumes the
    /// countdown from the stored _targetTime.
    /// </summary>
    private void OnEnable()
    {
        ReStartTimeCount();
    }
    /// <summary>
    /// Applies a full race snapshot. Seats missing from Players are not cleared; they keep whatever
    /// they showed before.
    /// </summary>
    public void SetupTree(EliminationRacingDetail detail)
    {
        // Runs first so the label comes from controller state; the all-rounds-over branch below
        // can override it with YouWin.
        StartTimeCount();

        var dicEliminationRacingUser = detail.Players;
        for (int index = 0; index < _top8List.Count; index++)
        {
            EliminationRacingUser user = null;
            // Players is keyed by byte seat; TryGetValue leaves user null for an empty seat, which
            // skips the update.
            dicEliminationRacingUser.TryGetValue((byte)index, out user);
            if (user != null)
            {
                _top8List[index].isEmpty = false;
                _top8List[index].avatarSprite.SetAvatarID((int)user.AvatarId, user.UserId, user.AvatarUrl);
                _top8List[index].SetHighLight(user.UserId, user.VipLevel);
                _top8List[index].playerName = user.Name;
            }
        }

        // Each matcher list maps onto its views by index, so detail.Matcher4[i] draws into
        // _top4List[i].
        RefreshMatchersStatus(detail.Matcher4, _top4List, EliminationMatchController.winnerPos);
        RefreshMatchersStatus(detail.Matcher2, _top2List, EliminationMatchController.winnerPos);
        // The single final match is wrapped in a one-element list so the same index mapping
        // reaches the root view.
        RefreshMatchersStatus(detail.Matcher1, new List<MatcherResultView> { _top1 }, EliminationMatchController.winnerPos);

        // Once every round is over, the final view stops running and hides its time bar. Only the
        // champion's label changes here; other players keep the state StartTimeCount chose.
        if (EliminationMatchController.isAllRoundOver)
        {
            _top1.showTimeBar = false;
            _top1.isRun = false;

            if (EliminationMatchController.winnerPos == EliminationMatchController.myPosition)
            {
                timeStatus = TimeStatus.YouWin;
                
                EliminationMatchController.ShowVSDialog(EliminationVSDialog.Status.Win);
            }
        }

        // Rounds 1 and 2 both emphasise the first tier, and round 0 is treated as the finished
        // bracket. Any other value leaves the layout unchanged.
        switch (detail.Round)
        {
            case 1:
            case 2:
                treeStatus = TreeStatus.InTop8;
                break;
            case 3:
                treeStatus = TreeStatus.InTop4;
                break;
            case 4:
                treeStatus = TreeStatus.InTop2;
                break;
            case 0:
                treeStatus = TreeStatus.InTop1;
                break;

        }
    }


    /// <summary>
    /// req.Pos indexes _top8List directly, so a seat outside 0 to 7 throws
    /// ArgumentOutOfRangeException. It fills the same fields as SetupTree.
    /// </summary>
    private void OnUserJoin(PublishJoinEliminationRacing req)
    {
        var index = req.Pos;
        var user = req.User;

        _top8List[index].isEmpty = false;
        _top8List[index].avatarSprite.SetAvatarID((int)user.AvatarId, user.UserId, user.AvatarUrl);
        _top8List[index].SetHighLight(user.UserId, user.VipLevel);
        _top8List[index].playerName = user.Name;
    }

    /// <summary>
    /// Each side shows its time bar only after it has submitted or has a result. WholeTime is
    /// divided by 1000, so 83500 becomes 83.5. User1 is checked first, so if both sides report WIN
    /// the left side is drawn as the winner. The submit and run updates at the end run on every
    /// call, whether or not there is a winner.
    /// </summary>
    private void UpdateView(EliminationRacingMatcher matcher, MatcherResultView view)
    {
        if (matcher.User1Status == MathResult.SUBMITTED ||
            matcher.User1Status == MathResult.WIN ||
            matcher.User1Status == MathResult.LOST)
        {
            view.leftChild.timeScore = matcher.WholeTime1 / 1000f; // 应该是没有当前进度 只有总时间
            view.leftChild.showTimeBar = true;

        }
        else
        {
            view.leftChild.showTimeBar = false;
        }


        if (matcher.User2Status == MathResult.SUBMITTED ||
            matcher.User2Status == MathResult.WIN ||
            matcher.User2Status == MathResult.LOST)
        {
            view.rightChild.timeScore = matcher.WholeTime2 / 1000f;
            view.rightChild.showTimeBar = true;
        }
        else
        {
            view.rightChild.showTimeBar = false;
        }

        if (matcher.User1Status == MathResult.WIN)
        {
            view.isGray = false;
            // The two flags tell the view whether the winning side is the overall champion and
            // whether it is the local player.
            view.SetStatus(MatcherResultView.Status.LeftWin, matcher.User1Pos == EliminationMatchController.winnerPos, matcher.User1Pos == EliminationMatchController.myPosition);
            view.isRun = false;
            view.isSubmitted = false;
            view.showTimeBar = false;
        }
        else if (matcher.User2Status == MathResult.WIN)
        {
            view.isGray = false;
            view.SetStatus(MatcherResultView.Status.RightWin, matcher.User2Pos == EliminationMatchController.winnerPos, matcher.User2Pos == EliminationMatchController.myPosition);
            view.isRun = false;
            view.isSubmitted = false;
            view.showTimeBar = false;
        }

        // subitted
        view.SetSubmitStatus(matcher.User1ReplayId != null, matcher.User2ReplayId != null, false);

        // racing
        view.SetRunStatus(matcher.User1Status, matcher.User2Status);
    }

    /// <summary>
    /// A null list means the snapshot has no matches for that tier, so nothing is drawn. A list
    /// longer than viewList would throw at the indexer.
    /// </summary>
    private void RefreshMatchersStatus(List<EliminationRacingMatcher> matcherList, List<MatcherResultView> viewList, int championPos = -1, bool isRoundFinished = false)
    {
        if (matcherList == null)
        {
            return;
        }

        for (int index = 0; index < matcherList.Count; index++)
        {
            var matcher = matcherList[index];

            UpdateView(matcher, viewList[index]);
        }
    }

    #region Create Tree
    /// <summary>
    /// Links the tree top-down: root to _top2List[0] and [1], _top2List[i] to _top4List[2i] and
    /// [2i+1], and _top4List[i] to _top8List[2i] and [2i+1]. For example, _top4List[3] holds seats
    /// 6 and 7. All four Create calls must finish first because the linking reads every list.
    /// </summary>
    void CreateTree()
    {
        CreateTop8();
        CreateTop4();
        CreateTop2();
        CreateTop1();

        _top1.leftChild = _top2List[0];
        _top1.rightChild = _top2List[1];

        for (int index = 0; index < _top2List.Count; index++)
        {
            _top2List[index].leftChild = _top4List[2 * index];
            _top2List[index].rightChild = _top4List[2 * index + 1];
        }
        for (int index = 0; index < _top4List.Count; index++)
        {
            _top4List[index].leftChild = _top8List[2 * index];
            _top4List[index].rightChild = _top8List[2 * index + 1];
        }
    }

    void CreateTop8()
    {
        // This starting position is overwritten when Awake sets treeStatus to InTop8.
        _top8Bar.transform.localPosition = new Vector3(0, -100, -1);

        for (int index = 0; index < 8; index++)
        {
            var node = CreateLeafUser(index);
            _top8List.Add(node);
        }
    }

    void CreateTop4()
    {
        _top4Bar.transform.localPosition = new Vector3(0, -55, -1);

        for (int index = 0; index < 4; index++)
        {
            var matcher = CreateNodeUser(2, index);
            _top4List.Add(matcher);
        }
    }
    void CreateTop2()
    {
        _top2Bar.transform.localPosition = new Vector3(0, -55, -1);

        for (int index = 0; index < 2; index++)
        {
            var matcher = CreateNodeUser(3, index);
            _top2List.Add(matcher);
        }
    }
    void CreateTop1()
    {
        _top1Bar.transform.localPosition = new Vector3(0, -55, -1);

        for (int index = 0; index < 1; index++)
        {
            var matcher = CreateNodeUser(4, index);
            _top1 = matcher;
        }

        // Reparenting the cup under the root's assembly makes it move and scale with the final
        // match view.
        _top1CupBar.transform.parent = _top1.assembly.transform;
        _top1CupBar.transform.localPosition = new Vector3(1.5f, -0.7f, -1.1f);
    }

    /// <summary>
    /// The local x is -350 + index*100, so the seats run from -350 to 350 in steps of 100 inside
    /// _top8Bar.
    /// </summary>
    EliminationTreeNode CreateLeafUser(int index)
    {
        var node = (GameObject.Instantiate(PrefabEliminationTreeNode) as GameObject).GetComponent<EliminationTreeNode>();
        node.transform.parent = _top8Bar.transform;
        node.transform.localPosition = new Vector3(-350 + index * 100, 0, 0);

        return node;
    }

    /// <summary>
    /// Only layers 2 to 4 get a time bar set up and a parent bar; a layer-1 view would keep no
    /// parent. The first InitialPosition argument is 50*2^(layer-1)/2, which gives 50, 100 and 200
    /// for layers 2, 3 and 4.
    /// </summary>
    MatcherResultView CreateNodeUser(int layer, int index)
    {
        var node = (GameObject.Instantiate(PrefabMatcherResultView) as GameObject).GetComponent<MatcherResultView>();

        // 初始化时间条
        if (layer == 1)
        {

        }
        else if (layer == 2)
        {
            node.InitialPosition(50 * Mathf.Pow(2, layer - 1) / 2, 35);
            node.transform.parent = _top4Bar.transform;
        }
        else if (layer == 3)
        {
            node.InitialPosition(50 * Mathf.Pow(2, layer - 1) / 2, 35);
            node.transform.parent = _top2Bar.transform;
        }
        else if (layer == 4)
        {
            node.InitialPosition(50 * Mathf.Pow(2, layer - 1) / 2, 35);
            node.transform.parent = _top1Bar.transform;
        }

        // Places each match halfway between its two children. Layer 2: x = -375 + 3*25 + index*200
        // = -300, -100, 100, 300, and y = 25. Layer 3: x = -200 or 200, y = 95. Layer 4: x = 0, y
        // = 165. For example, -300 is the midpoint of seats at -350 and -250.
        node.transform.localPosition = new Vector3(-375f + (layer == 0 ? 0 : ((Mathf.Pow(2, layer - 1) - 1) * 2 + 1) * 25) + index * 50 * Mathf.Pow(2, layer), -115 + 70 * layer, 0); 
        // Every new view starts undecided, with no champion or local-player highlight.
        node.SetStatus(MatcherResultView.Status.UnDeal, false, false);

        return node;
    }

    #endregion

    #region Treae

    public TreeStatus treeStatus
    {
        get
        {
            return _treeStatus;
        }
        // The chosen tier is scaled to 1.3, and any tier above the leaves is also raised by 7.5.
        // All other tiers return to scale 1 at the origin. Then the tier bars and time bar move to
        // fixed offsets for that layout.
        set
        {
            switch (value)
            {
                case TreeStatus.InTop8:
                    // top8
                    for (int index = 0; index < _top8List.Count; index++)
                    {
                        _top8List[index].assembly.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                        _top8List[index].assembly.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // top4
                    for (int index = 0; index < _top4List.Count; index++)
                    {
                        _top4List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top4List[index].assembly.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // top2
                    for (int index = 0; index < _top2List.Count; index++)
                    {
                        _top2List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top2List[index].assembly.transform.localPosition = new Vector3(0, 0f, 0);
                    }

                    // top1
                    _top1.assembly.transform.localScale = new Vector3(1f, 1f, 1);
                    _top1.assembly.transform.localPosition = new Vector3(0, 0, 0);


                    // bar
                    _top8Bar.transform.localPosition = new Vector3(0, -87f, -1);
                    _top4Bar.transform.localPosition = new Vector3(0, -40f, -1);
                    _top2Bar.transform.localPosition = new Vector3(0, -40f, -1);
                    _top1Bar.transform.localPosition = new Vector3(0, -40f, -1);


                    _top1CupBar.gameObject.SetActive(true);

                    // time
                    _timeBar.transform.localPosition = new Vector3(0, 12, -1.5f);

                    break;
                case TreeStatus.InTop4:
                    // top8
                    for (int index = 0; index < _top8List.Count; index++)
                    {
                        _top8List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top8List[index].assembly.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // top4
                    for (int index = 0; index < _top4List.Count; index++)
                    {
                        _top4List[index].assembly.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                        _top4List[index].assembly.transform.localPosition = new Vector3(0, 7.5f, 0);
                    }

                    // top2
                    for (int index = 0; index < _top2List.Count; index++)
                    {
                        _top2List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top2List[index].assembly.transform.localPosition = new Vector3(0, 0f, 0);
                    }

                    // top1
                    _top1.assembly.transform.localScale = new Vector3(1f, 1f, 1);
                    _top1.assembly.transform.localPosition = new Vector3(0, 0, 0);


                    // bar
                    _top8Bar.transform.localPosition = new Vector3(0, -100, -1);
                    _top4Bar.transform.localPosition = new Vector3(0, -48f, -1);
                    _top2Bar.transform.localPosition = new Vector3(0, -39f, -1);
                    _top1Bar.transform.localPosition = new Vector3(0, -39f, -1);

                    _top1CupBar.gameObject.SetActive(true);

                    // time
                    _timeBar.transform.localPosition = new Vector3(0, 13, -1.5f);

                    break;
                case TreeStatus.InTop2:
                    // top8
                    for (int index = 0; index < _top8List.Count; index++)
                    {
                        _top8List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top8List[index].assembly.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // top4
                    for (int index = 0; index < _top4List.Count; index++)
                    {
                        _top4List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top4List[index].assembly.transform.localPosition = new Vector3(0, 0f, 0);
                    }

                    // top2
                    for (int index = 0; index < _top2List.Count; index++)
                    {
                        _top2List[index].assembly.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                        _top2List[index].assembly.transform.localPosition = new Vector3(0, 7.5f, 0);
                    }

                    // top1
                    _top1.assembly.transform.localScale = new Vector3(1f, 1f, 1);
                    _top1.assembly.transform.localPosition = new Vector3(0, 0, 0);


                    // bar
                    _top8Bar.transform.localPosition = new Vector3(0, -100, -1);
                    _top4Bar.transform.localPosition = new Vector3(0, -55f, -1);
                    _top2Bar.transform.localPosition = new Vector3(0, -55f, -1);
                    _top1Bar.transform.localPosition = new Vector3(0, -46f, -1);

                    _top1CupBar.gameObject.SetActive(true);

                    // time
                    _timeBar.transform.localPosition = new Vector3(0, 6, -1.5f);

                    break;
                case TreeStatus.InTop1:
                    // top8
                    for (int index = 0; index < _top8List.Count; index++)
                    {
                        _top8List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top8List[index].assembly.transform.localPosition = new Vector3(0, 0, 0);
                    }

                    // top4
                    for (int index = 0; index < _top4List.Count; index++)
                    {
                        _top4List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top4List[index].assembly.transform.localPosition = new Vector3(0, 0f, 0);
                    }

                    // top2
                    for (int index = 0; index < _top2List.Count; index++)
                    {
                        _top2List[index].assembly.transform.localScale = new Vector3(1f, 1f, 1);
                        _top2List[index].assembly.transform.localPosition = new Vector3(0, 0f, 0);
                    }

                    // top1
                    _top1.assembly.transform.localScale = new Vector3(1.3f, 1.3f, 1);
                    _top1.assembly.transform.localPosition = new Vector3(0, 7.5f, 0);


                    // bar
                    _top8Bar.transform.localPosition = new Vector3(0, -100, -1);
                    _top4Bar.transform.localPosition = new Vector3(0, -55f, -1);
                    _top2Bar.transform.localPosition = new Vector3(0, -55f, -1);
                    _top1Bar.transform.localPosition = new Vector3(0, -55f, -1);

                    // Only the finished-bracket layout hides the cup.
                    _top1CupBar.gameObject.SetActive(false);

                    // time
                    _timeBar.transform.localPosition = new Vector3(0, -3, -1.5f);

                    break;
            }
        }
    }
    #endregion

    #region Award
    /// <summary>
    /// Both runner-up slots always show the same amount, and all three share one award type.
    /// </summary>
    public void SetAward(AwardType awardType, int top1Award, int top2Award)
    {
        _top1Award.awardType = awardType;
        _top2AwardLeft.awardType = awardType;
        _top2AwardRight.awardType = awardType;

        _top1Award.awardValue = top1Award;
        _top2AwardLeft.awardValue = top2Award;
        _top2AwardRight.awardValue = top2Award;
    }

    #endregion

    #region Time

    public TimeStatus timeStatus
    {
        get
        {
            return _timeStatus;
        }
        // The two timed states only change the caption, limited to width 200. The four untimed
        // states each activate exactly one of the four labels.
        set
        {
            _timeStatus = value;

            switch (value)
            {
                case TimeStatus.WaitingOpponent:
                    _middleBarWithTime.SetActive(true);
                    _middleBarWithNoTime.SetActive(false);

                    _timeDes.SetTextWithLimitWidth(StringConfig.GetString("KnockoutWating"), 200);
                    break;
                case TimeStatus.BeginIn:
                    _middleBarWithTime.SetActive(true);
                    _middleBarWithNoTime.SetActive(false);

                    _timeDes.SetTextWithLimitWidth(StringConfig.GetString("KnockoutBegin"), 200);
                    break;
                case TimeStatus.YouWin:
                    _middleBarWithTime.SetActive(false);
                    _middleBarWithNoTime.SetActive(true);

                    _youWin.gameObject.SetActive(true);
                    _youLose.gameObject.SetActive(false);
                    _startingSoon.gameObject.SetActive(false);
                    _waitingOpponent.gameObject.SetActive(false);
                    break;
                case TimeStatus.YouLose:
                    _middleBarWithTime.SetActive(false);
                    _middleBarWithNoTime.SetActive(true);

                    _youWin.gameObject.SetActive(false);
                    _youLose.gameObject.SetActive(true);
                    _startingSoon.gameObject.SetActive(false);
                    _waitingOpponent.gameObject.SetActive(false);
                    break;
                case TimeStatus.StartingSoon:
                    _middleBarWithTime.SetActive(false);
                    _middleBarWithNoTime.SetActive(true);

                    _youWin.gameObject.SetActive(false);
                    _youLose.gameObject.SetActive(false);
                    _startingSoon.gameObject.SetActive(true);
                    _waitingOpponent.gameObject.SetActive(false);
                    break;

                case TimeStatus.WaitingOpponentWithoutTime:
                    _middleBarWithTime.SetActive(false);
                    _middleBarWithNoTime.SetActive(true);

                    _youWin.gameObject.SetActive(false);
                    _youLose.gameObject.SetActive(false);
                    _startingSoon.gameObject.SetActive(false);
                    _waitingOpponent.gameObject.SetActive(true);
                    break;
            }
        }
    }

    /// <summary>
    /// Target and callback are stored before any early return so ReStartTimeCount can resume later.
    /// A span of zero or less finishes synchronously: coroutines stop, "0 S" is shown and onDone
    /// runs.
    /// </summary>
    public void StartTimeCount(TimeStatus treeTimeStatus, TimeSpan time, Action onDone)
    {
        timeStatus = treeTimeStatus;

        _targetTime = DateTime.Now.Add(time);
        _onDone = onDone;

        if (time <= TimeSpan.Zero)
        {
            StopAllCoroutines();
            timeRemain = TimeSpan.Zero;

            if (onDone != null)
            {
                onDone();
            }

            return;
        }

        // Unity cannot start a coroutine on an inactive object, so the method returns here;
        // OnEnable restarts the count from the stored target.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StopAllCoroutines();

        if (!gameObject.activeSelf)
        {
            return;
        }

        StartCoroutine(RoutineTimeCount(time, onDone));
    }

    /// <summary>
    /// Recomputes the span from the stored target. Example: a 90-second countdown disabled for 30
    /// seconds resumes with about 60 seconds left. If it expired while disabled, the callback runs
    /// on enable.
    /// </summary>
    public void ReStartTimeCount()
    {
        _timeRemain = _targetTime - DateTime.Now;

        StartTimeCount(_timeStatus, _timeRemain, _onDone);
    }

    /// <summary>
    /// Each tick recomputes the span from a fixed target instead of subtracting one second, so late
    /// frames do not add drift. Because WaitForSeconds uses scaled time, the text stops updating
    /// while Time.timeScale is zero.
    /// </summary>
    IEnumerator RoutineTimeCount(TimeSpan restTime, Action onDone)
    {
        var targetTime = DateTime.Now + restTime;
        var span = restTime;

        while (true)
        {
            span = targetTime - DateTime.Now;
            if (span <= TimeSpan.Zero)
            {
                timeRemain = TimeSpan.Zero;

                if (onDone != null)
                {
                    onDone();
                }

                yield break;
            }

            timeRemain = span;
            yield return new WaitForSeconds(1);

        }
    }

    public TimeSpan timeRemain
    {
        get
        {
            return _timeRemain;
        }
        set
        {
            // Shows the two largest units, reading component fields rather than totals. Examples:
            // 1 day 5 hours shows "1D 5H", 4 minutes 9 seconds shows "4M 9S", and 45 seconds shows
            // "45 S".
            if (value.Days > 0)
            {
                _time.text = value.Days + "D " + value.Hours + "H";
            }
            else if(value.Hours > 0)
            {
                _time.text = value.Hours + "H " +  value.Minutes + "M";
            }
            else if(value.Minutes > 0)
            {
                _time.text = value.Minutes + "M " + value.Seconds + "S";
            }
            else
            {
                _time.text = value.Seconds + " S";
            }

            _timeRemain = value;
        }
    }

    #endregion

    #region Common
    /// <summary>
    /// Activating the object triggers OnEnable, which resumes the countdown.
    /// </summary>
    public void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Deactivating the object stops its running countdown coroutine; _targetTime remains for the
    /// next Show.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
    #endregion
}
