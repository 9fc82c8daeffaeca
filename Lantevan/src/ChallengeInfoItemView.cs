using System;
using UnityEngine;
using Lantevan.Jallabex.Protocol.RaceChallenge;

/// <summary>
/// A player in the world challenge lists, with the action open against them: accept their
/// challenge, challenge them, or wait for a fight already running.
/// </summary>
public class ChallengeInfoItemView : UIContainerItem
{
    public enum Status
    {
        Accept,
        Wait,
        Challenge
    }

    [SerializeField]
    private AvatarView _avatar;
    [SerializeField]
    private CommonButton _acceptBtn;
    [SerializeField]
    private CommonButton _challengeBtn;
    [SerializeField]
    private GameObject _waitMark;

    public override Vector2 size { get { return new Vector2(300, 70); } }

    public void Setup(SimpleChallegeBean user, Status status)
    {
        _avatar.SetAvatarID(user.avatarId, user.userId, user.avatarUrl);
        _acceptBtn.gameObject.SetActive(status == Status.Accept);
        _challengeBtn.gameObject.SetActive(status == Status.Challenge);
        _waitMark.SetActive(status == Status.Wait);
    }

    public void SetAcceptEvent(Action action)
    {
        _acceptBtn.touchableObject.SetClickEvent(action);
    }

    public void SetChallengeEvent(Action action)
    {
        _challengeBtn.touchableObject.SetClickEvent(action);
    }
}
