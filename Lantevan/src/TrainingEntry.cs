/*
 * Boots the training scene: instantiates the training UI prefab, registers a back handler and
 * unloads the loading dialogs.
 */
using UnityEngine;

public class TrainingEntry : MonoBehaviour
{
    void Awake()
    {
        GameObject go = UIPrefabManager.Load("Training/TrainingUI", false, true);
        Instantiate(go);
        // Pushed with 10 and popped with the same 10 in OnDestroy, so the handler lasts as long as
        // this object.
        BackController.PushBackEvent(TrainingBack, 10);
        DialogManager.UnloadDialog<SceneLoadingDialog>();
        DialogManager.UnloadDialog<BootstrapLoading>();
        DialogManager.UnloadDialog<BlackLoading>();
    }

    void OnDestroy()
    {
        BackController.Pop(10);
    }

    private static void TrainingBack()
    {
        TrainingController.Back();
    }
}
