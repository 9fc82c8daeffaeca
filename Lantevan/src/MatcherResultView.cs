/*
 * Draws one match node of an elimination bracket and links two child nodes with connector bars.
 * The layout methods place and size the bars from the node spacing, where an x scale equals a
 * length divided by 375. SetStatus colours the winner's path, copies the winner's avatar into this
 * node and greys the loser, so leftChild and rightChild must be assigned in code first. Further
 * methods manage the replay button and show each child's submitted and ran-away flags.
 */
using UnityEngine;
using System;
using Lantevan.Jallabex.Protocol.Race;

public class MatcherResultView : EliminationTreeNode
{
    [SerializeField]
    private Sprite replayButton;
    [SerializeField]
    private Sprite leftLine;
    [SerializeField]
    private Sprite rightLine;
    [SerializeField]
    private Sprite leftVerticalLine;
    [SerializeField]
    private Sprite rightVerticalLine;
    [SerializeField]
    private Sprite centerLine;
    [SerializeField]
    private GameObject lines;

    public TextureRegion blackBar;
    public TextureRegion yellowBar;
    public TextureRegion blueBar;
    public TextureRegion whiteBar;

    /// <summary>
    /// Assigned in code rather than serialized; they must be set before SetStatus with a win,
    /// SetSubmitStatus or SetRunStatus.
    /// </summary>
    [NonSerialized]
    public EliminationTreeNode leftChild;
    [NonSerialized]
    public EliminationTreeNode rightChild;

    public enum Status
    {
        UnDeal,
        LeftWin,
        RightWin
    }

    /// <summary>
    /// Last status from SetStatus; it starts as UnDeal, which keeps the replay button hidden.
    /// </summary>
    private Status _status;

    void Awake()
    {
        replayButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Bar lengths are in local units divided by 375. With deltaX 100, each side bar sits at x ±39
    /// (-50 + 12.5 - 1.5) with scale (100 - 20)/375 ≈ 0.213. The vertical lines are hidden in this
    /// layout.
    /// </summary>
    public void InitialPosition(float deltaX, float deltaY)
    {
        leftVerticalLine.gameObject.SetActive(false);
        rightVerticalLine.gameObject.SetActive(false);
        replayButton.LocalPosition = new Vector3(0, -deltaY * 2);
        lines.SetLocalPosition(new Vector2(0, -deltaY * 2));

        leftLine.LocalPosition = new Vector2(-deltaX / 2 + 25f / 2 - 1.5f, 0);
        rightLine.LocalPosition = new Vector2(deltaX / 2 - 25f / 2 + 1.5f, 0);
        centerLine.LocalPosition = new Vector2(0, deltaY - 10);

        leftLine.transform.localScale = new Vector3(deltaX / 375f - 20f / 375, 1, 1);
        rightLine.transform.localScale = new Vector3(deltaX / 375f - 20f / 375, 1, 1);
        centerLine.transform.localScale = new Vector3(deltaY * 2 / 375 + 13 / 1000f - 25f / 375, 1, 1);
    }

    /// <summary>
    /// Bottom-row layout: the side bars run the full deltaX/375, and the vertical drop lines sit at
    /// ±deltaX with a length derived from deltaY.
    /// </summary>
    public void FirstInitialBottomPosition(float deltaX, float deltaY)
    {
        replayButton.LocalPosition = new Vector3(0, -deltaY);
        lines.SetLocalPosition(new Vector2(0, -deltaY));

        leftLine.LocalPosition = new Vector2(-deltaX / 2 - 1.5f, 0);
        rightLine.LocalPosition = new Vector2(deltaX / 2 + 1.5f, 0);
        centerLine.LocalPosition = new Vector2(0, deltaY / 2 - 10);

        leftVerticalLine.LocalPosition = new Vector2(-deltaX, -deltaY / 2 + 25f / 2);
        rightVerticalLine.LocalPosition = new Vector2(deltaX, -deltaY / 2 + 25f / 2);

        leftLine.transform.localScale = new Vector3(deltaX / 375f, 1, 1);
        rightLine.transform.localScale = new Vector3(deltaX / 375f, 1, 1);
        centerLine.transform.localScale = new Vector3(deltaY / 375 + 10 / 1000f - 25f / 375, 1, 1);

        leftVerticalLine.transform.localScale = new Vector3(deltaY / 375 + 10 / 1000f - 25f / 375, 1, 1);
        rightVerticalLine.transform.localScale = new Vector3(deltaY / 375 + 10 / 1000f - 25f / 375, 1, 1);
    }

    public void InitialBottomPosition(float deltaX, float deltaY)
    {
        replayButton.LocalPosition = new Vector3(0, -deltaY);
        lines.SetLocalPosition(new Vector2(0, -deltaY));

        leftLine.LocalPosition = new Vector2(-deltaX / 2 - 1.5f, 0);
        rightLine.LocalPosition = new Vector2(deltaX / 2 + 1.5f, 0);

        leftLine.transform.localScale = new Vector3(deltaX / 375f, 1, 1);
        rightLine.transform.localScale = new Vector3(deltaX / 375f, 1, 1);

        // Exact float match: a spacing of 35 animates the centre and drop lines from t=1 down to
        // 0, and any other spacing animates them from 0 up to 1.
        if (deltaY == 35)
        {
            iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 1f, "to", 0f, "easytype", iTween.EaseType.linear, "onupdate", "CenterLineAnimation"));    
        }
        else
        {
            iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 0f, "to", 1f, "easytype", iTween.EaseType.linear, "onupdate", "CenterLineAnimation"));    
        }
    }

    /// <summary>
    /// Winning-path colour: yellow for a champion, blue for the player's own path, white otherwise.
    /// </summary>
    public void SetStatus(Status status, bool isChampion = false, bool isSelf = false)
    {
        _status = status;
        var blackBar = this.blackBar;
        var whiteBar = this.whiteBar;
        var blueBar = this.blueBar;
        var yellowBar = this.yellowBar;
        TextureRegion greenBar = null;
        if (isChampion)
        {
            greenBar = yellowBar;
        }
        else
        {
            if (isSelf)
            {
                greenBar = blueBar;
            }
            else
            {
                greenBar = whiteBar;
            }
        }

        Vector3 leftPos = leftLine.transform.localPosition;
        Vector3 rightPos = rightLine.transform.localPosition;
        switch (status)
        {
            case Status.UnDeal:
                leftLine.SetImageRegion(blackBar);
                // The winner's bars move to z -0.1 and the other side's return to 0, so the
                // coloured and black bars sit at different depths.
                leftLine.transform.localPosition = new Vector3(leftPos.x, leftPos.y, 0f);
                leftVerticalLine.SetImageRegion(blackBar);
                rightLine.SetImageRegion(blackBar);
                rightLine.transform.localPosition = new Vector3(rightPos.x, rightPos.y, 0f);
                rightVerticalLine.SetImageRegion(blackBar);
                centerLine.SetImageRegion(blackBar);
                // UnDeal only resets the bars and marks the node empty; it does not clear the
                // children's grey state.
                isEmpty = true;
                break;
            case Status.LeftWin:
                leftLine.SetImageRegion(greenBar);
                leftLine.transform.localPosition = new Vector3(leftPos.x, leftPos.y, -0.1f);
                leftVerticalLine.SetImageRegion(greenBar);
                centerLine.SetImageRegion(greenBar);
                rightLine.SetImageRegion(blackBar);
                rightLine.transform.localPosition = new Vector3(rightPos.x, rightPos.y, 0f);
                rightVerticalLine.SetImageRegion(blackBar);
                isEmpty = false;
                CloneFromAvatar(leftChild);
                rightChild.isGray = true;
                break;
            case Status.RightWin:
                leftLine.SetImageRegion(blackBar);
                leftLine.transform.localPosition = new Vector3(leftPos.x, leftPos.y, 0f);
                leftVerticalLine.SetImageRegion(blackBar);
                centerLine.SetImageRegion(greenBar);
                rightLine.SetImageRegion(greenBar);
                rightLine.transform.localPosition = new Vector3(rightPos.x, rightPos.y, -0.1f);
                rightVerticalLine.SetImageRegion(greenBar);
                isEmpty = false;
                CloneFromAvatar(rightChild);
                leftChild.isGray = true;
                break;
        }
    }

    /// <summary>
    /// A node with no result never shows the button. Fading in grows it from scale 0 while spinning
    /// it; fading out ends in OnReplayButtonDisable.
    /// </summary>
    public bool isReplayButtonVisible
    {
        set
        {
            if (_status == Status.UnDeal)
            {
                replayButton.gameObject.SetActive(false);
                return;
            }

            if (value)
            {
                replayButton.gameObject.SetActive(true); 
                iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 0f, "to", 1f, "easytype", iTween.EaseType.linear, "onupdate", "OnReplayButtonFade"));
            }
            else
            {
                iTween.ValueTo(gameObject, iTween.Hash("time", 0.5f, "from", 1f, "to", 0f, "easytype", iTween.EaseType.linear, "onupdate", "OnReplayButtonFade", "oncomplete", "OnReplayButtonDisable"));
            }
            replayButton.gameObject.SetActive(false); 
        }
    }

    public void SetReplayButtonVisibleImmediate(bool isvisible)
    {
        if (_status == Status.UnDeal)
        {
            isvisible = false;
        }
        replayButton.gameObject.SetActive(isvisible);
        replayButton.gameObject.SetActive(false);
    }


    public void SetReplayButtonEvent(Action action)
    {
        replayButton.touchableObject.SetClickEvent(action);
    }

    /// <summary>
    /// At t=0.5 the button is at half size and rotated 360°; at t=1 it is full size after two
    /// turns.
    /// </summary>
    void OnReplayButtonFade(float t)
    {
        replayButton.transform.localScale = new Vector3(1, 1, 1) * t;
        replayButton.transform.rotation = Quaternion.Euler(0, 0, 720 * t);
    }

    void OnReplayButtonDisable()
    {
        replayButton.gameObject.SetActive(false);
    }

    /// <summary>
    /// Invoked by name from iTween. At t=0 the centre line sits at y 7 with scale (10/375 + 0.01) ≈
    /// 0.037; at t=1 it sits at y 32 and is 50/375 longer. The drop lines at x ±25 move down from y
    /// -4.5 to -29.5 at the same time.
    /// </summary>
    public void CenterLineAnimation(float t)
    {
        centerLine.LocalPosition = new Vector2(0, 3.5f * 2 ) + new Vector2(0, t * 50 / 2);
        centerLine.transform.localScale = new Vector3(25 / 375f + 10 / 1000f - 15f / 375, 1, 1) + new Vector3(50 * t / 375f, 0, 0);

        leftVerticalLine.LocalPosition = new Vector2(-25, -4.5f) + new Vector2(0,-t * 50 / 2);
        leftVerticalLine.transform.localScale = new Vector3(25 / 375f + 10 / 1000f - 15f / 375, 1, 1) + new Vector3(50 * t / 375f, 0, 0);

        rightVerticalLine.LocalPosition = new Vector2(25, -4.5f) + new Vector2(0, -t * 50 /2);
        rightVerticalLine.transform.localScale = new Vector3(25 / 375f + 10 / 1000f - 15f / 375, 1, 1) + new Vector3(50 * t / 375f, 0, 0);
    }

    /// <summary>
    /// Disabling touch also switches the button to a greyscale shader, so it looks inactive;
    /// enabling restores the unlit transparent shader.
    /// </summary>
    public bool isReplayBtnTouchable
    {
        set
        {
            replayButton.touchableObject.isTouchAble = value;

            if (value)
            {
                replayButton.ChangeShaderTo("Lantevan2D/UnlitTransparentVertexColor");    
            }
            else
            {
                replayButton.ChangeShaderTo("DragRacing/GreyScale");
            }
        }
    }

    /// <summary>
    /// The ran-away flag shows only after the round ends, on a side that never submitted. For
    /// example, a finished round with left submitted and right not gives left isRun false and right
    /// isRun true. While the round is running, both flags are cleared.
    /// </summary>
    public void SetSubmitStatus(bool isLeftSubmitted, bool isRightSubmitted, bool isRoundFinished)
    {
        leftChild.isSubmitted = isLeftSubmitted;
        rightChild.isSubmitted = isRightSubmitted;

        if (isRoundFinished)
        {
            leftChild.isRun = !isLeftSubmitted;
            rightChild.isRun = !isRightSubmitted;
        }
        else
        {
            leftChild.isRun = false;
            rightChild.isRun = false;
        }
    }

    /// <summary>
    /// A side counts as ran away when its result is DISCONNECT or GIVEUP; any other result clears
    /// the flag.
    /// </summary>
    public void SetRunStatus(MathResult user1, MathResult user2)
    {
        var disconnect = MathResult.DISCONNECT;
        var giveup = MathResult.GIVEUP;

        leftChild.isRun = (user1 == disconnect || user1 == giveup);
        rightChild.isRun = (user2 == disconnect || user2 == giveup);
    }
}
