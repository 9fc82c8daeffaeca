/*
 * Builds and animates a tutorial speech bubble. Setup places the dialog, shifting it by
 * UIFit.FitDeltaY when top or bottom is set. It then lays out the message, sizes the stretched
 * background around the text and sets the arrow's rotation. Last, it places the background and
 * text relative to the arrow for the chosen direction. Show then scales the dialog in from zero
 * and starts a fade-in, and Hide stops the scale tween and starts a fade-out. Setup writes its
 * adjusted width back into the setting it is given.
 */
using UnityEngine;

public enum TutorialArrowDirection
{
    Up,
    Down,
    Left,
    Right,
}

/// <summary>
/// チュートリアル汎用ダイアログ
/// </summary>
public class TutorialCommonDialog : MonoBehaviour
{
	[SerializeField] GameObject _dialog;
	[SerializeField] Sprite9 _bg;
	[SerializeField] Sprite _arrow;
	[SerializeField] NativeTextSprite _message;
	[SerializeField] float _textOffsetX;
	
	[SerializeField] float _arrowOffset = 4f;
	[SerializeField] Vector2 _bgExternalSize = new Vector2(60, 11);
 
    private Vector2 _bgOriginalSize
    {
        get { return _bg.meshWrapper.OrginalSize; }
    }


    /// <summary>
    /// セットアップ
    /// </summary>
    public void Setup(TutorialCommonDialogSetting setting)
    {
        // Only z comes from the setting; the root's world x and y are reset to 0.
        transform.position = new Vector3(0, 0, setting.z);

        float anchor = 0f;
        if (setting.isTop)
        {
            anchor = UIFit.FitDeltaY;
        }
        else if (setting.isBottom)
        {
            anchor = -UIFit.FitDeltaY;
        }
        _dialog.transform.localPosition = new Vector3(setting.dialogPosition.x, setting.dialogPosition.y + anchor, 0f);

        // メッセージのセット
		_message.SetTextWithLimitWidth(
			StringConfig.GetString(setting.message),
			setting.limitedMessageWidth / 0.7f);

        // メッセージの実サイズ
        float lineCount = _message.textMesh.LocalSize.y / 30;
        // A text height under 60 (two lines of 30) counts as one line. The width then shrinks to
        // the measured text width times 0.7, the inverse of the division above. For example, text
        // measuring 100 wide gives 70, which the minimum below then raises to 100.
        if(lineCount < 2)
        {
    		setting.limitedMessageWidth = _message.textMesh.LocalSize.x * 0.7f;
        }
        
        // 吹き出しの最小幅
        if (setting.limitedMessageWidth < 100)
        {
    		setting.limitedMessageWidth = 100;
        }
        
        // BG ･･･ 上左ストレッチ
		float bgWidth = setting.limitedMessageWidth + _bgExternalSize.x;
        var bgHeight = _message.textMesh.LocalSize.y + _bgExternalSize.y;
        _bg.meshWrapper.ScaleFactor = new Vector2(bgWidth / _bgOriginalSize.x, bgHeight / _bgOriginalSize.y);
		
		// 各Spriteの配置
        switch(setting.direction)
        {
            case TutorialArrowDirection.Down:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 0f));
                // The background sits above the arrow, half its height plus _arrowOffset.
                // arrowPositionPercent picks where along the bottom edge the arrow falls: 0.5
                // centers it, and 0.25 with a 260 width shifts the background right by 65. The
                // background is also one z unit away from the arrow.
                _bg.transform.localPosition = _arrow.transform.localPosition + new Vector3(bgWidth * (0.5f - setting.arrowPositionPercent), bgHeight / 2f + _arrowOffset, 1f);
                break;
            case TutorialArrowDirection.Up:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 180f));
                _bg.transform.localPosition = _arrow.transform.localPosition + new Vector3(bgWidth * (0.5f - setting.arrowPositionPercent), -1f * (bgHeight / 2f + _arrowOffset), 1f);
                break;
            case TutorialArrowDirection.Left:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, -90f));
                // For Left the background sits to the right of the arrow, and the percent shifts
                // it vertically.
                _bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( bgWidth / 2f + _arrowOffset, bgHeight * (setting.arrowPositionPercent - 0.5f), 1f);
                break;
            case TutorialArrowDirection.Right:
                _arrow.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, 90f));
                _bg.transform.localPosition = _arrow.transform.localPosition + new Vector3( -1f * (bgWidth / 2f + _arrowOffset), bgHeight * (setting.arrowPositionPercent - 0.5f), 1f);
                break;
        }
        // The text starts half the message width left of the background's center, nudged by
        // _textOffsetX, and sits 2 z units toward negative z from the background.
        _message.transform.localPosition = _bg.transform.localPosition + new Vector3(-setting.limitedMessageWidth / 2f + _textOffsetX, 0, -2f);
    }


    /// <summary>
    /// アニメーション開始
    /// </summary>
	public void Show()
	{
		gameObject.SetActive(true);
		// Stopping first lets a repeated Show restart the pop-in from zero scale instead of
		// stacking tweens.
		iTween.Stop(_dialog.gameObject);
		_dialog.transform.localScale = new Vector3(0f, 0f, 1f);
		StartCoroutine(AnimationUtils.RectMeshFadeIn(transform, 0f, 0f, 1f, 0f));
		
		iTween.ScaleTo(_dialog, iTween.Hash(
			"scale", new Vector3(1f, 1f, 1f),
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutExpo,
			"ignoretimescale", true
		));
		
	}
	
	/// <summary>
    /// アニメーションを停止
    /// </summary>
	public void Hide()
	{
		iTween.Stop(_dialog.gameObject);
		// A coroutine can't start on an inactive object, so a dialog that is already inactive is
		// left as it is.
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(AnimationUtils.RectMeshFadeOut(transform, 0.5f, 1f, 0f, 0f));
		}
    }

    /// <summary>
    /// プレハブから読み込み
    /// </summary>
    public static TutorialCommonDialog Load()
    {
        GameObject go = Instantiate(UIPrefabManager.Load("Tutorial/TutorialCommonDialog", false, false)) as GameObject;
        return go.GetComponent<TutorialCommonDialog>();
    }
}


/// <summary>
/// Inputs for TutorialCommonDialog.Setup. The defaults give a bubble with a 200 message width, its
/// arrow centered, at z -170. Since Setup overwrites limitedMessageWidth, reusing one instance
/// carries the adjusted width into the next call.
/// </summary>
public class TutorialCommonDialogSetting
{
    public Vector2 dialogPosition = Vector2.zero;
    public float arrowPositionPercent = 0.5f;
    public TutorialArrowDirection direction;
    public float limitedMessageWidth = 200f;
    public float z = -170.0f;
    public string message;
    public bool isTop;
    public bool isBottom;

    public bool isAnchorUp = true;
    public bool isAnchorLeft = true;
    public Vector2 position;
    public Vector2 arrowPosition;
    public Vector3 arrowRotation;
    public bool fitForAnchorRight;
}
