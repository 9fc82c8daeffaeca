/*
 * Runs the training screen: a row of opponent items (previous, current, next) and a chat view
 * showing the race text. Start reads the current and next training from TrainingController and
 * picks one of three entry animations: a move to a new opponent when the league changes, a value
 * animation within the same league, or a replay of the current race. OnPageChange hides this view
 * and loads the task page as TrainingController changes page. Items are created lazily from
 * PrefabTrainingItem under container.
 */
using UnityEngine;

public class TrainingView : MonoBehaviour
{
    public GameObject PrefabTrainingItem;
    public GameObject PrefabTopBar;
    TopBar titleBar;
    public TrainingChatView chatView;
    [SerializeField]
    NativeTextSprite labelPro;
    [SerializeField]
    GameObject container;
    [SerializeField]
    Transform prefabContaienerGo;
    [SerializeField]
    GameObject grayPanel;
    private ChatControlPanelView chatAssemblyView;
    [SerializeField]
    GameObject topPanel;
    TrainningItemView preItem;
    TrainningItemView currentItem;
    TrainningItemView nextItem;
    TrainningItemView temp;

    void Awake()
    {
        // Detached to the scene root, so it stops moving, activating and being destroyed with this
        // view.
        prefabContaienerGo.parent = null;

        titleBar = TopBarController.Instance;

        titleBar.showShopButton = true;
        titleBar.SetBackEvent(() =>
        {
            TrainingController.Back();
        });

        // Racing plays the oil effect first and starts training only when it finishes.
        chatView.SetRaceEvent(() =>
        {
            EffectManager.PlayOilEffect(() =>
            {
                TrainingController.ToTraining();
            });
        });
        // Removed again in OnDestroy.
        TrainingController.delegateOnPageChange += OnPageChange;

        chatAssemblyView = ChatAssemblyController.Load();
    }

    void OnDestroy()
    {
        TrainingController.delegateOnPageChange -= OnPageChange;
    }
    void OnPageChange(TrainingController.Page prev, TrainingController.Page current)
    {
        switch (prev)
        {
            case TrainingController.Page.Task:
                TaskController.Unload();
                break;
            case TrainingController.Page.Main:
                HideTrainingView();
                // Leaving the main page resets the chat to the current training's race text.
                chatView.SetContent(TrainingController.currentTraining.RaceContent);
                break;
        }

        switch (current)
        {
            case TrainingController.Page.Task:
                TaskController.LoadOthers();
                break;
            case TrainingController.Page.Main:
                ShowTrainingView();
                break;

        }
    }


    void InitCurrentItem(Training training)
    {
        if (currentItem == null)
        {
            currentItem = CreateItem();
        }

        currentItem.InitViewFrom(training);
    }

    void InitNextItem(Training curentTraining)
    {
        // No next item for the last opponent: with 10 trainings, NPCId 9 gives 10 and returns.
        if (curentTraining.TrainingId.NPCId + 1 >= TrainingController.TotalTrainingCount)
        {
            return;
        }

        if (nextItem == null)
        {
            nextItem = CreateItem();
        }

        nextItem.AvatarViewer.Icon = AvatarImagesManager.LoadDefaultAvatar(curentTraining.TrainingId.NextAvatarId);
        nextItem.ToBeNextOne();
    }

    void InitPreItem(Training curentTraining)
    {
        // A negative PreviewAvatarId skips the previous item.
        if (curentTraining.TrainingId.PreviewAvatarId < 0)
            return;

        if (preItem == null)
        {
            preItem = CreateItem();
        }
        preItem.AvatarViewer.Icon = AvatarImagesManager.LoadDefaultAvatar(curentTraining.TrainingId.PreviewAvatarId);
        preItem.ToBePreOne();
    }

    void FinishAnimation()
    {
        // Stops running coroutines and snaps all three items to their final state for the current
        // training.
        StopAllCoroutines();
        InitPreItem(TrainingController.currentTraining);
        InitCurrentItem(TrainingController.currentTraining);
        InitNextItem(TrainingController.currentTraining);
        currentItem.ToBeMain();
        chatView.SetContent(TrainingController.currentTraining.RaceContent);
    }

    void OnDisable()
    {
        // Tweens on this object and its children pause while it is disabled and resume on enable.
        iTween.Pause(gameObject, true);
    }

    void OnEnable()
    {
        iTween.Resume(gameObject, true);
    }

    void ToNextNPC(Training training)
    {
        Training next = training;
        currentItem.ToBeMain();
        // The outgoing opponent's fuel is emptied before its kill animation.
        currentItem.AvatarViewer.FuelCount = 0;
        nextItem.InitViewFrom(next);
        currentItem.StartToBeKilled(1, () =>
        {
            if (preItem != null)
            {
                preItem.StartToBeDisappear();
            }
            nextItem.StartToBeMain(1, () =>
            {
                chatView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(next.TrainingId.Avatar);
                chatView.StartShow();
                chatView.StartPrintContent(next.RaceContent);

                // temp becomes the new next item, but the nextItem and currentItem fields are not
                // reassigned here. No next item is made for the last opponent.
                if (next.TrainingId.NPCId + 1 < TrainingController.TotalTrainingCount)
                {
                    temp = CreateItem();
                    temp.AvatarViewer.Icon = AvatarImagesManager.LoadDefaultAvatar(next.TrainingId.NextAvatarId);
                    temp.StartToBeNextOne();
                }

                // Progress counts four steps per training: CurrentNpcId 2 with 10 trainings shows
                // 9/40.
                SetProgress(UserProfile.CurrentNpcId * 4, TrainingController.TotalTrainingCount * 4);
            });
        });
    }

    void ToNextRace(Training training)
    {
        Training next = training;
        TrainingView thiz = this;
        currentItem.StartToBeMain(0, () =>
        {
        });
        chatView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(next.TrainingId.Avatar);
        chatView.StartShow();
        chatView.StartPrintContent(next.RaceContent);

        // The value animation waits one second, tied to this GameObject, and is skipped if
        // currentItem has been destroyed by then.
        GameTimer.instance.ExecuteDelay(() =>
        {
            if (thiz.currentItem != null)
                thiz.currentItem.StartValueAniminationTo(next);
        }, 1f, this.gameObject);
    }

    void ToCurrentRace(Training current)
    {
        currentItem.StartToBeMain(0, () =>
        {
        });
        chatView.avatarImage = AvatarImagesManager.LoadDefaultAvatar(current.TrainingId.Avatar);
        chatView.StartShow();
        chatView.StartPrintContent(current.RaceContent);
    }

    void Start()
    {
        chatAssemblyView.Show();
        chatAssemblyView.IsPullDownAllowed = false;
        chatAssemblyView.SetPullBtnPos(new Vector2(280.5f, 50));

        titleBar.transform.localPosition = SingletonMonoBehaviour<Camera2D>.instance.FitPosition(new Vector3(0, 242, -100));
        titleBar.Show();
        TrainingController.LoadDone();

        // League 1, group 2 with 10 trainings shows 7/40.
        SetProgress(UserProfile.TrainingLeagueId * 4 + UserProfile.TrainingGroupId, TrainingController.TotalTrainingCount * 4);
        // Both are read before ExchangeNextToCurrent, so curentTraining keeps the training that
        // was current on entry; the items are built from it, and next only drives the transition.
        Training curentTraining = TrainingController.currentTraining;
        Training next = TrainingController.nextTraining;
        if (next != null)
        {
            TrainingController.ExchangeNextToCurrent();
        }
        if (TrainingController.currentTraining != null)
        {
            InitCurrentItem(curentTraining);
            InitNextItem(curentTraining);
            InitPreItem(curentTraining);
        }
        if (TrainingController.currentTraining != null)
        {
            if (next != null)
            {
                // A next training in another league moves to a new opponent, one in the same
                // league animates the current item toward it, and no next replays the current
                // race.
                if (next.TrainingId.LeagueId != curentTraining.TrainingId.LeagueId)
                {
                    ToNextNPC(next);
                }
                else
                {
                    ToNextRace(next);
                }
            }
            else
            {
                ToCurrentRace(curentTraining);
            }
        }
    }


    TrainningItemView CreateItem()
    {
        TrainningItemView titem = ((GameObject)Instantiate(PrefabTrainingItem)).GetComponent<TrainningItemView>();

        titem.transform.parent = container.transform;
        titem.transform.localPosition = new Vector3(0f, 38.0f, -1f);
        return titem;
    }

    public void SetProgress(int currentNPC, int total)
    {
        // Shows currentNPC + 1 over total, so (0, 40) gives 1/40.
        labelPro.text = (currentNPC + 1) + "/" + total;
    }

    void Update()
    {
        // Releasing Space jumps to the task page.
        if (Input.GetKeyUp(KeyCode.Space))
        {
            TrainingController.ToPage(TrainingController.Page.Task);
        }
    }

    /// <summary>
    /// ShowTrainingView and HideTrainingView switch the chat, item container and top panel
    /// together.
    /// </summary>
    void ShowTrainingView()
    {
        chatView.gameObject.SetActive(true);
        container.SetActive(true);
        topPanel.SetActive(true);
    }

    void HideTrainingView()
    {
        chatView.gameObject.SetActive(false);
        container.SetActive(false);
        topPanel.SetActive(false);
    }



}
