/*
 * Base for loading dialogs that persist across scene loads and report progress to subclasses
 * through OnProcessUpdate. MoveProgressTo tweens progress upward via SetProgress. LoadLevelAsync
 * shows the dialog, loads the level in a coroutine on MainThreadRunner, then calls Done and the
 * caller's callback.
 */
using System.Collections;
using UnityEngine;
public abstract class BaseLoading : IDialog {
    private float _progress;

    protected abstract void OnAwake();
    protected abstract void OnProcessUpdate(float progress);
    protected abstract void OnDone();

    void Awake() {
        DontDestroyOnLoad(gameObject);
        // SceneLoadingDialog turns the back key back on in its OnAwake, which runs after this
        // line.
        isImplementKeyBack = false;
        OnAwake();
    }

    public float progress {
        get {
            return _progress;
        }
        set {
            _progress = value;
            OnProcessUpdate(value);
        }
    }

    /// <summary>
    /// Called by name from the tween in MoveProgressTo. Lower values are dropped, so progress never
    /// moves backwards.
    /// </summary>
    void SetProgress(float value) {
        if (value > _progress) {
            progress = value;
        }
    }

    public void MoveProgressTo(float value, float time = 1f) {
        if (value < _progress) {
            return;
        }
        iTween.ValueTo(gameObject, iTween.Hash("from", _progress, "to", value, "onupdate", "SetProgress", "time", time));
    }

    IEnumerator RoutineLoadLevelAsync(string levelName, float startProgress, float endProgress, System.Action doneCallBack) {
        AppController.MarkDateTime();
        AsyncOperation op = Application.LoadLevelAsync(levelName);
        MoveProgressTo(endProgress, 1f);
        yield return op;
        AppController.PrintDuration();
        Done();
        doneCallBack();
        AppController.PrintDuration();
    }

    public void LoadLevel(string levelName, float startProgress, float endProgress, System.Action doneCallBack) {
        AppController.MarkDateTime();
        Application.LoadLevel(levelName);
        MoveProgressTo(endProgress, 1f);
        // Runs right after the synchronous load, while the progress tween started above is still
        // going.
        Done();
        doneCallBack();
        AppController.PrintDuration();
    }

    public void LoadLevelAsync(string levelName, float startProgress, float endProgress, System.Action doneCallBack) {
        Show();
        MainThreadRunner.RunCoroutine(RoutineLoadLevelAsync(levelName, startProgress, endProgress, () => {
            doneCallBack();
        }));
    }

    public void Done() {
        OnDone();
    }
}
