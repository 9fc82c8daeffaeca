/*
 * Keeps a native web view overlay aligned with this object's transform. It converts a world-space
 * rectangle in an 854×480 design space into pixel margins whenever the object moves or the view is
 * shown.
 */
using UnityEngine;

public class WebViewWraper : MonoBehaviour {
	private WebViewObject _webView;
	private string _url;
	
	private Vector3 _lastPosition;

	private float _marginLeft = 30;
	private float _marginRight = 30;
	private float _marginTop = 160;
	private float _marginBottom = 200;
	
	private void Awake()
	{
		_webView = gameObject.AddComponent<WebViewObject>();
        _webView.Init((string msg) =>
        {

		});
	}
	
	public void SetURL(string url)
	{
		_url = url;
	}
	
	public void Show()
	{
        OnShow();
	}
	
	public void Hide()
	{
        _webView.SetVisibility(false);
	}
	
	public void SetMargin(float marginLeft, float marginRight, float marginTop, float marginBottom)
	{
		_marginLeft = marginLeft;
		_marginRight = marginRight;
		_marginTop = marginTop;
		_marginBottom = marginBottom;
	}
	
	private void OnShow()
	{
        // Show does nothing until SetURL has supplied a non-empty address.
        if (string.IsNullOrEmpty(_url))
            return;

        _webView.SetVisibility(true);
        _webView.LoadURL(_url);
		UpdatePosition();
	}
	
	public void Update()
	{
		// Margins are recomputed only when the world position changes; scale changes are not
		// tracked.
		if (_lastPosition != transform.position)
		{
			_lastPosition = transform.position;
			UpdatePosition();
		}	
	}
	
	public void UpdatePosition()
	{
		float wratio,hratio;
		
		if(Camera2D.instance.fitType == Camera2D.FitType.Scale)
		{
			// 竖版摄影机 计算出H的缩放
			wratio = Screen.width  / 854f;
			hratio = Screen.height / 480f;
		}else
		{
			// 横版1:1 计算出W的缩放
			wratio = Screen.width  / 854f;
			hratio = wratio;
		}
		
		float x = transform.position.x;
		float y = transform.position.y;
		
		// For example, on a 1708×960 screen with Scale fit and the object at the origin, both
		// ratios are 2, so left and right are 60, top is 480 - 320 = 160 and bottom is 480 - 400 =
		// 80.
		float marginl = (_marginLeft + x) * wratio;
		float marginr = (_marginRight - x) * wratio;
		float margint = Screen.height / 2 - (_marginTop + y) * hratio;
		float marginb = Screen.height / 2 - (_marginBottom - y) * hratio;

		_webView.SetMargins((int)marginl, (int)margint, (int)marginr, (int)marginb);
	}
}
