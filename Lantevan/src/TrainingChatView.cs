/*
 * Shows a chat panel with an avatar, a race button and text that can be typed out letter by letter
 * by a coroutine or set at once. StopPrint sets a flag that the coroutine checks on each step,
 * ending the typing early with the full text shown.
 */
using UnityEngine;

// 队长和你的聊天界面
public class TrainingChatView : MonoBehaviour {
    // 文本显示的框
    [SerializeField] private NativeTextSprite _content;
    // 开始比赛的按钮
    [SerializeField] private CommonButton _raceBtn;
    // 头像图片载体
    [SerializeField] private Sprite _avatar;
    // 是否需要停止当前播放
    private bool _isBreak;

    private void Awake()
    {
    }

    private void Start()
    {
        // Starts lower, at y -384. StartShow later slides the panel up to y -240 over 0.5 seconds.
        base.transform.localPosition = Camera2D.instance.FitPosition(new Vector3(0f, -384f, -1f));
    }

    // 聊天界面出场动画
    public void StartShow()
    {
        Vector3 position = Camera2D.instance.FitPosition(new Vector3(0f, -240f, -1f));
        iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
        {
                "islocal",
                true,
                "position",
                position,
                "time",
                0.5f
        }));
    }

    // 打印收到的消息，控制打印停止时机，执行协程
    public void StartPrintContent(string content)
    {
        base.StartCoroutine(this.RoutinePrintContent(content));
    }

    // 直接显示内容
    public void SetContent(string content)
    {
        this._content.SetTextWithLimitWidth(content, 600f);
    }

    // 为比赛按钮绑定方法
    public void SetRaceEvent(System.Action action)
    {
        _raceBtn.touchableObject.SetClickEvent(delegate
        {
            action();
        });
    }

    // 会话的头像贴图文件
    public TextureRegion avatarImage
    {
        set
        {
            this._avatar.SetImageRegion(value);
        }
    }

    // 停止逐字打印
    public void StopPrint()
    {
        this._isBreak = true;
    }
    
    private System.Collections.IEnumerator RoutinePrintContent(string content)
    {
        // 字数
        int len = 0;
        // 可以控制文字跳过的bool
        this._isBreak = false;
        // 当前文本
        this._content.SetTextWithLimitWidth(content, 600f);
        // The width-limited set is done first. The string typed out is the text read back from the
        // widget afterwards, not the raw argument.
        string text = this._content.text;
        // 流水打印每个字，逐步执行输出效果
        while (len <= text.Length && !this._isBreak)
        {
            // 截取从0到len的文本，并赋值到显示区
            this._content.text = text.Substring(0, len);
            // For 10 characters the loop runs 11 times, from empty to full, taking about 0.55
            // seconds. The typing sound plays when len reaches 2, 4, 6, 8 and 10.
            len++;
            if (len % 2 == 0)
            {
                AudioController.Play("typing");
            }
            // 这个打印与睡眠主要是在控制打印速度
            yield return new WaitForSeconds(0.05f);
            
        }
        // Reached both when typing finishes and when StopPrint breaks the loop, so the full text
        // always ends up shown.
        this._content.text = text;
    }
}
