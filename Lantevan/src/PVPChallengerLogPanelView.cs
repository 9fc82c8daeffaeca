/// <summary>
/// Builds a slide-out panel of PVP challenge history that starts tucked at local x 545. Entries
/// come from PVPController.historyItems when Awake runs and from onHistoryAdd after that, and each
/// new entry goes in at the top of the list. Selecting an entry highlights it and binds the replay
/// and revenge buttons to that entry's data. The pull button and the dark mask toggle the panel
/// between x 545 and x 311 with iTween. Guard flags block a second start of the same tween, and
/// string-named completion callbacks clear those flags and re-enable the pull button. Show and Hide
/// move the panel to x 545 or x 590, and both fade out any visible mask.
/// </summary>
public class PVPChallengerLogPanelView : UnityEngine.MonoBehaviour {
    [UnityEngine.SerializeField]
    private UnityEngine.GameObject PrefabPVPChallengerLogItem;

    [UnityEngine.SerializeField]
    private UIPortraitListDefaultController _list;

    [UnityEngine.SerializeField]
    private NativeTextSprite _title;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject _replayBtnBar;

    [UnityEngine.SerializeField]
    private UnityEngine.GameObject _revengeBtnBar;

    [UnityEngine.SerializeField]
    private CommonButton _replayBtn;

    [UnityEngine.SerializeField]
    private CommonButton _revengeBtn;

    [UnityEngine.SerializeField]
    private NativeTextSprite _replayBtnLabel;

    [UnityEngine.SerializeField]
    private NativeTextSprite _regengeBtnLabel;

    [UnityEngine.SerializeField]
    private CommonButton _pullBtn;

    /// <summary>
    /// Becomes true only in OnPullOutEnd, after the pull-out tween has finished.
    /// OnPullBackComplete, OnShowDone and OnHideDone set it back to false. The pull button and the
    /// mask use it to choose a direction, and AddItem uses it to decide whether a new entry counts
    /// as read.
    /// </summary>
    private bool _isPullOut;

    [UnityEngine.SerializeField]
    private RGBARectangle _mask;

    /// <summary>
    /// Do not read this field directly. It stays null until the newMessageNumber getter first
    /// creates the badge.
    /// </summary>
    private TipPointView _newMessageNumber;

    /// <summary>
    /// The single highlighted entry. Select clears the highlight on the previous entry, so at most
    /// one item shows as selected.
    /// </summary>
    private PVPChallengerLogItemView _selectedItem;

    /// <summary>
    /// True from the start of PullOut until OnPullOutEnd runs. While it is true, further PullOut
    /// calls are ignored.
    /// </summary>
    private bool _inPullOut;

    /// <summary>
    /// True from the start of PullBack until OnPullBackComplete runs. While it is true, further
    /// PullBack calls are ignored.
    /// </summary>
    private bool _inPullBack;

    /// <summary>
    /// The revengeBtnStatus setter maps each value to a localized label, a touch state and a
    /// shader. Only Revenge leaves the button touchable.
    /// </summary>
    public enum RevengeBtnLabelStatus {
        Revenge,
        Avenged,
        Expired
    }

    public PVPChallengerLogPanelView() {
    }

    private void Awake() {
        // No entry is selected yet, so both button bars are visible side by side with both buttons
        // disabled.
        this.SetBtnStatus(true, false, true, false);
        // Removing an item from the container destroys its GameObject through this callback, so
        // removed rows do not stay in the scene.
        this._list.container.delegateOnChildRemoved += new System.Action<UIContainerItem>(this.OnContainerItemRemoved);
        // When the list starts scrolling, each row receives NotifyTouchUp through
        // BroadcastMessage. BroadcastMessage reaches every component with that method on the row
        // and on its children.
        this._list.delegateOnMoveStart += new System.Action<TouchWrapper>((TouchWrapper w) => {
            for (int i = 0; i < this._list.container.Count; i++) {
                this._list.container[i].gameObject.BroadcastMessage("NotifyTouchUp", w);
            }
            return;
        });
        // The starting position equals the PullBack and Show targets, so the panel begins in the
        // tucked state with _isPullOut false.
        this.transform.localPosition = new UnityEngine.Vector3(545f, 0f, -40f);
        this._isPullOut = false;
        this._pullBtn.touchableObject.SetClickEvent(() => {
            if (this._isPullOut) {
                this.PullBack();
            }
            else {
                this.PullOut();
            }
            return;
        });
        this._mask.touchableObject.SetDownEvent(() => {
            return true;
        });
        // A click on the mask only pulls back. During a pull-out the click does nothing, because
        // _isPullOut is still false until the tween completes.
        this._mask.touchableObject.SetClickEvent(() => {
            if (this._isPullOut) {
                this.PullBack();
            }
            return;
        });
        this._mask.gameObject.SetActive(false);
        this._title.text = StringConfig.GetString("PVPChallengerInfo");
        this._replayBtnLabel.text = StringConfig.GetString("PVPReplay");
        // This label holds until an entry is selected, so the revenge button reads as expired and
        // is greyed.
        this.revengeBtnStatus = PVPChallengerLogPanelView.RevengeBtnLabelStatus.Expired;
        // History that existed before the panel was created is replayed in order. Each entry is
        // inserted at index 0, so the last element of historyItems ends up at the top.
        if (PVPController.historyItems != null) {
            for (int i = 0; i < PVPController.historyItems.Count; i++) {
                this.AddItem(PVPController.historyItems[i]);
            }
        }
        // This static subscription must be removed in OnDestroy. Removal with a new delegate works
        // because delegates compare equal by target and method.
        PVPController.onHistoryAdd += new System.Action<Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean>(this.AddItem);
    }

    private void OnDestroy() {
        PVPController.onHistoryAdd -= new System.Action<Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean>(this.AddItem);
        this._list.container.delegateOnChildRemoved -= new System.Action<UIContainerItem>(this.OnContainerItemRemoved);
    }

    private void OnContainerItemRemoved(UIContainerItem item) {
        UnityEngine.Object.Destroy(item.gameObject);
    }

    public void AddItem(Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean bean) {
        // The new row is parented to the panel here and moved under the list by LayoutItemForAdd.
        PVPChallengerLogItemView item = (UnityEngine.Object.Instantiate(this.PrefabPVPChallengerLogItem) as UnityEngine.GameObject).GetComponent<PVPChallengerLogItemView>();
        item.transform.parent = this.transform;
        item.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 0f);
        // The closure captures this row and its bean, so selecting the row later binds the buttons
        // to the right entry.
        item.SetSelectEvent(() => {
            this.Select(item, bean);
            return;
        });
        item.isSelected = false;
        item.challengeDate = PVPController.GetHistoryItemTimestamp(bean);
        item.playerName = bean.OppName;
        // The row shows a win only when User2Status is WIN. Every other result shows as a loss.
        item.isMeWin = (bean.User2Status == Lantevan.Jallabex.Protocol.Race.MathResult.WIN);
        item.SetAward(Lantevan.JallaBex.Protocol.Common.AwardType.Dollor, bean.WinDollar, 0);
        // The displayed tier is one higher than the bean's value, so a bean Tier of 0 shows as 1.
        item.tier = bean.Tier + 1;
        // An entry is new when its SeqNum is above readedHistoryItemID. For example, with
        // readedHistoryItemID at 5 and SeqNum at 7, the row is marked new, and if the panel is
        // already pulled out the ID advances to 7 because the user can see the row.
        if (bean.SeqNum > PVPController.readedHistoryItemID) {
            item.isNew = true;
            if (this._isPullOut) {
                PVPController.readedHistoryItemID = bean.SeqNum;
            }
        }
        else {
            item.isNew = false;
        }
        this.LayoutItemForAdd(item);
    }

    private void Select(PVPChallengerLogItemView item, Lantevan.Jallabex.Protocol.RaceGloryChallenge.GCHistoryBean bean) {
        // Clear the old highlight before moving it, so only one row stays marked.
        if (this._selectedItem != null) {
            this._selectedItem.isSelected = false;
        }
        this._selectedItem = item;
        this._selectedItem.isSelected = true;
        // The replay bar shows and enables only when the entry has a replay. The revenge enable
        // passed here is overridden by the revengeBtnStatus setter that runs next. In the end,
        // NotRevenge leaves the button touchable, HasRevenge and CanNotRevenge leave it greyed,
        // and any other status keeps whatever enable value was passed here.
        this.SetBtnStatus(bean.HasReplay, bean.HasReplay, true, bean.RevengeStatus == Lantevan.Jallabex.Protocol.RaceGloryChallenge.RevengeStatus.HasRevenge);
        // A status outside these three cases keeps the previous label.
        switch (bean.RevengeStatus) {
        case Lantevan.Jallabex.Protocol.RaceGloryChallenge.RevengeStatus.HasRevenge:
            this.revengeBtnStatus = PVPChallengerLogPanelView.RevengeBtnLabelStatus.Avenged;
            break;
        case Lantevan.Jallabex.Protocol.RaceGloryChallenge.RevengeStatus.NotRevenge:
            this.revengeBtnStatus = PVPChallengerLogPanelView.RevengeBtnLabelStatus.Revenge;
            break;
        case Lantevan.Jallabex.Protocol.RaceGloryChallenge.RevengeStatus.CanNotRevenge:
            this.revengeBtnStatus = PVPChallengerLogPanelView.RevengeBtnLabelStatus.Expired;
            break;
        }
        // Each selection rebinds both buttons, so a click acts on the most recently selected
        // entry.
        this.SetReplayEvent(() => {
            PVPController.ToReplay(bean.RacingUUID);
            return;
        });
        this.SetRevengeEvent(() => {
            PVPController.ToRevenge(bean);
            return;
        });
    }

    private void LayoutItemForAdd(PVPChallengerLogItemView item) {
        item.transform.parent = this._list.transform;
        item.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 9f);
        // Inserting at index 0 puts the newest entry first.
        this._list.container.AddItem(item, 0);
    }

    public void RemoveAll() {
        // Destroying the objects is left to OnContainerItemRemoved when the container reports each
        // removal.
        this._list.container.RemoveAll();
    }

    public void RemoveItem(PVPChallengerLogItemView item) {
        this._list.container.RemoveItem(item);
    }

    public void SetReplayEvent(System.Action onReplay) {
        // The wrapper checks for null on every click, so passing null makes the button a no-op
        // instead of throwing.
        this._replayBtn.touchableObject.SetClickEvent(() => {
            if (onReplay != null) {
                onReplay();
            }
            return;
        });
    }

    public void SetRevengeEvent(System.Action onRevenge) {
        this._revengeBtn.touchableObject.SetClickEvent(() => {
            if (onRevenge != null) {
                onRevenge();
            }
            return;
        });
    }

    /// <summary>
    /// Visibility drives layout. With both bars visible, they sit at x -55 and x 55 at normal
    /// width. With one bar visible, it is centred at x 0 with x scale 2 to fill both slots. Enabled
    /// buttons get the unlit shader, and disabled buttons get the greyscale shader.
    /// </summary>
    public void SetBtnStatus(bool isReplayBtnVisible, bool isReplayBtnEnable, bool isRevengeBtnVisible, bool isRevengeBtnEnable) {
        this._replayBtnBar.SetActive(isReplayBtnVisible);
        this._replayBtn.touchableObject.isTouchAble = isReplayBtnEnable;
        this._revengeBtnBar.SetActive(isRevengeBtnVisible);
        this._revengeBtn.touchableObject.isTouchAble = isRevengeBtnEnable;
        if (isReplayBtnVisible) {
            if (isRevengeBtnVisible) {
                this._replayBtnBar.transform.localPosition = new UnityEngine.Vector3(-55f, -2f, 0f);
                this._replayBtn.transform.localScale = new UnityEngine.Vector3(1f, 0.95f, 1f);
                this._revengeBtnBar.transform.localPosition = new UnityEngine.Vector3(55f, -2f, 0f);
                this._revengeBtn.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            }
            else {
                this._replayBtnBar.transform.localPosition = new UnityEngine.Vector3(0f, -2f, 0f);
                // Only the replay bar is visible, so it is centred and doubled in width. Its 0.95
                // y scale matches the two-button layout.
                this._replayBtn.transform.localScale = new UnityEngine.Vector3(2f, 0.95f, 1f);
            }
        }
        else if (isRevengeBtnVisible) {
            this._revengeBtnBar.transform.localPosition = new UnityEngine.Vector3(0f, -2f, 0f);
            this._revengeBtn.transform.localScale = new UnityEngine.Vector3(2f, 1f, 1f);
        }
        if (isReplayBtnEnable) {
            this._replayBtn.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
        }
        else {
            this._replayBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
        }
        if (isRevengeBtnEnable) {
            this._revengeBtn.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
        }
        else {
            this._revengeBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
        }
    }

    /// <summary>
    /// This property is write-only. Setting it relabels the button, refits the text with
    /// TextScaleFit, and sets touchability and shader. Because of that, it overrides the revenge
    /// enable state that SetBtnStatus applied just before.
    /// </summary>
    public PVPChallengerLogPanelView.RevengeBtnLabelStatus revengeBtnStatus {
        set {
            switch (value) {
            case PVPChallengerLogPanelView.RevengeBtnLabelStatus.Revenge:
                this._regengeBtnLabel.text = StringConfig.GetString("PVPRevenge");
                this._regengeBtnLabel.GetComponent<TextScaleFit>().Fit();
                this._revengeBtn.touchableObject.isTouchAble = true;
                this._revengeBtn.sprite.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");
                break;
            case PVPChallengerLogPanelView.RevengeBtnLabelStatus.Avenged:
                this._regengeBtnLabel.text = StringConfig.GetString("PVPRevenged");
                this._regengeBtnLabel.GetComponent<TextScaleFit>().Fit();
                this._revengeBtn.touchableObject.isTouchAble = false;
                this._revengeBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
                break;
            case PVPChallengerLogPanelView.RevengeBtnLabelStatus.Expired:
                this._regengeBtnLabel.text = StringConfig.GetString("PVPRevengedExpire");
                this._regengeBtnLabel.GetComponent<TextScaleFit>().Fit();
                this._revengeBtn.touchableObject.isTouchAble = false;
                this._revengeBtn.sprite.ChangeShaderTo("DragRacing/GreyScale");
                break;
            }
        }
    }

    public void PullOut() {
        if (this._inPullOut) {
            return;
        }
        this._inPullOut = true;
        // Stopping every tween on this object first cancels any pull-back movement or mask fade
        // still running.
        iTween.Stop(base.gameObject);
        // iTween calls OnPullOutEnd by name when the move finishes, so renaming that method
        // silently breaks the completion step.
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[] {
            "islocal",
            true,
            "position",
            new UnityEngine.Vector3(311f, 0f, -40f),
            "time",
            0.4f,
            "easetype",
            iTween.EaseType.easeInBack,
            "oncomplete",
            "OnPullOutEnd"
        }));
        // The pull button stays disabled until OnPullOutEnd, which blocks toggling mid-tween.
        this._pullBtn.touchableObject.isTouchAble = false;
        // The mask is activated at alpha 0 and fades to 180/255 (about 0.71) through OnMaskUpdate
        // over the same 0.4 s as the move.
        this._mask.gameObject.SetActive(true);
        this._mask.meshWrapper.alpha = 0f;
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[] {
            "from",
            0,
            "to",
            180f / 255f,
            "time",
            0.4f,
            "onupdate",
            "OnMaskUpdate"
        }));
        // Opening the panel counts as reading everything, so the badge drops to 0 and the
        // controller's unread count is cleared.
        this.newLogNumber = 0;
        PVPController.ClearUnreadItemCount();
    }

    private void OnPullOutEnd() {
        // Touch clip bounds are recomputed only after the panel reaches its final position, since
        // the rows moved with it.
        this.UpdateChildrensTouchClipBounds();
        this._isPullOut = true;
        this._pullBtn.touchableObject.isTouchAble = true;
        this._inPullOut = false;
    }

    public void PullBack() {
        if (this._inPullBack) {
            return;
        }
        this._inPullBack = true;
        // This cancels a running pull-out or mask fade, but _inPullOut is not cleared here.
        iTween.Stop(base.gameObject);
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[] {
            "islocal",
            true,
            "position",
            new UnityEngine.Vector3(545f, 0f, -40f),
            "time",
            0.4f,
            "easetype",
            iTween.EaseType.easeOutBack,
            "oncomplete",
            "OnPullBackComplete"
        }));
        this._pullBtn.touchableObject.isTouchAble = false;
        // The mask fades from 180/255 back to 0. It stays active until OnPullBackComplete turns it
        // off.
        iTween.ValueTo(base.gameObject, iTween.Hash(new object[] {
            "from",
            180f / 255f,
            "to",
            0,
            "time",
            0.4f,
            "onupdate",
            "OnMaskUpdate"
        }));
    }

    private void OnPullBackComplete() {
        this._isPullOut = false;
        this._pullBtn.touchableObject.isTouchAble = true;
        this._mask.gameObject.SetActive(false);
        this._inPullBack = false;
    }

    /// <summary>
    /// iTween calls this every frame with the interpolated value, which becomes the alpha of a
    /// black mask colour.
    /// </summary>
    private void OnMaskUpdate(float alpha) {
        this._mask.meshWrapper.Color = new UnityEngine.Color(0f, 0f, 0f, alpha);
    }

    private void UpdateChildrensTouchClipBounds() {
        this._list.container.UpdateChildrensTouchClipBounds();
    }

    public void Show() {
        base.gameObject.SetActive(true);
        this._pullBtn.touchableObject.isTouchAble = false;
        // Show moves the panel to the tucked x of 545 over 0.5 s. OnShowDone then resets every
        // state flag.
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[] {
            "islocal",
            true,
            "position",
            new UnityEngine.Vector3(545f, 0f, -40f),
            "time",
            0.5f,
            "oncomplete",
            "OnShowDone"
        }));
        // The fade starts from the mask's current alpha, so a half-faded mask fades out without
        // jumping.
        if (this._mask.gameObject.activeSelf) {
            iTween.ValueTo(base.gameObject, iTween.Hash(new object[] {
                "from",
                this._mask.meshWrapper.Color.a,
                "to",
                0,
                "time",
                0.4f,
                "onupdate",
                "OnMaskUpdate"
            }));
        }
        // The badge shows the controller's current unread count.
        this.newLogNumber = PVPController.unreadHistoryItemCount;
    }

    private void OnShowDone() {
        this._pullBtn.touchableObject.isTouchAble = true;
        // Clearing both guard flags and _isPullOut restores a consistent tucked state, even if a
        // pull tween was interrupted.
        this._mask.gameObject.SetActive(false);
        this._isPullOut = false;
        this._inPullOut = false;
        this._inPullBack = false;
    }

    public void Hide() {
        if (this._pullBtn.touchableObject != null) {
            this._pullBtn.touchableObject.isTouchAble = false;
            // Hide moves the panel to x 590, past the tucked position, over 0.5 s. The GameObject
            // is not deactivated.
            iTween.MoveTo(base.gameObject, iTween.Hash(new object[] {
                "islocal",
                true,
                "position",
                new UnityEngine.Vector3(590f, 0f, -40f),
                "time",
                0.5f,
                "oncomplete",
                "OnHideDone"
            }));
            if (this._mask.gameObject.activeSelf) {
                iTween.ValueTo(base.gameObject, iTween.Hash(new object[] {
                    "from",
                    this._mask.meshWrapper.Color.a,
                    "to",
                    0,
                    "time",
                    0.4f,
                    "onupdate",
                    "OnMaskUpdate"
                }));
            }
        }
    }

    private void OnHideDone() {
        this._pullBtn.touchableObject.isTouchAble = true;
        this._mask.gameObject.SetActive(false);
        this._isPullOut = false;
        this._inPullBack = false;
    }

    public void SetPullBtnPos(UnityEngine.Vector2 pos) {
        // A z of -22 keeps the pull button at a fixed depth, whatever position is passed.
        this._pullBtn.transform.localPosition = new UnityEngine.Vector3(pos.x, pos.y, -22f);
    }

    public int newLogNumber {
        set {
            // Setting this property creates the badge on first use.
            this.newMessageNumber.number = value;
        }
    }

    private TipPointView newMessageNumber {
        get {
            if (this._newMessageNumber == null) {
                // The badge is created lazily and parented under the pull button at (-10, 30, -1),
                // so it moves with the button.
                this._newMessageNumber = TipPointView.Load();
                this._newMessageNumber.transform.parent = this._pullBtn.transform;
                this._newMessageNumber.transform.localPosition = new UnityEngine.Vector3(-10f, 30f, -1f);
                this._newMessageNumber.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
            }
            return this._newMessageNumber;
        }
    }

    public bool isPullOut {
        get {
            return this._isPullOut;
        }
    }

    public static PVPChallengerLogPanelView Load() {
        // Awake runs during Instantiate, so the returned panel already holds the existing history
        // rows.
        return (UnityEngine.Object.Instantiate(UIPrefabManager.Load("PVP/PVPChallengerLogPanel", false, false)) as UnityEngine.GameObject).GetComponent<PVPChallengerLogPanelView>();
    }
}
