// Stand-in for the Facebook SDK: there is no Facebook here, so nobody is ever signed in and a login answers with an error.
using System;

public class FBResult
{
	public string Error { get; private set; }
	public string Text { get; private set; }
	public FBResult(string text, string error = null) { Text = text; Error = error; }
}

public static class FB
{
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn => false;
	public static string UserId => null;

	public static void Init(Action onInitComplete)
	{
		IsInitialized = true;
		onInitComplete?.Invoke();
	}

	public static void Login(string scope, Action<FBResult> callback) => callback?.Invoke(new FBResult("", "canceled"));

	public static void AppRequest(string message, string[] to, string title, Action<FBResult> callback) => callback?.Invoke(new FBResult("", "canceled"));
}
