/*
 * Sets up the booth scene when it wakes: spawns its UI, fades the audio, registers a back action
 * and hooks the booth load and page-change events. On destroy it removes those hooks and the back
 * entry.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class BoothSceneEntry : MonoBehaviour
{
    private void Awake()
    {
        BoothController.delegateOnLoadDone += OnLoadDone;
        var prefab = UIPrefabManager.Load("Booth/BoothUI", false, false);
        Instantiate(prefab);
        
        AudioController.FadeBackgroundToGarage();
        
        BackController.PushBackEvent(() => BoothDirector.Back(), 10);

        BoothDirector.Reset();
        // OnPageChanged is attached only after this call, so any change event this call raises
        // synchronously does not reach it.
        BoothDirector.ToCurrentPage();
        BoothDirector.onPageChanged += OnPageChanged;
    }

    private void OnDestroy()
    {
        BoothController.delegateOnLoadDone -= OnLoadDone;
        BackController.Pop(10);
        BoothDirector.onPageChanged -= OnPageChanged;
    }

    private void OnLoadDone()
    {
        // The tutorial hint shows only for a tier-1 player with no equipped car, and its close
        // callback hides that same chat view.
        if (UserProfile.equipedCar == null && UserProfile.currentTier == 1)
        {
            TutorialChatView.Load().needParticle = false;
            TutorialChatView.Load().Show("Guide515", () => TutorialChatView.Load().Hide());
        }
    }

    private void OnPageChanged(BoothDirector.PageType from, BoothDirector.PageType to)
    {
        // The Bag panel is unloaded on leaving the Bag page, before the new page is handled.
        // Reaching Empty leaves the scene.
        switch (from)
        {
            case BoothDirector.PageType.Bag:
                BagController.UnloadBagPanel();
                break;
        }

        switch (to)
        {
            case BoothDirector.PageType.Empty:
                SceneController.Back();
                break;
            case BoothDirector.PageType.Bag:
                BagController.LoadBagPanel();
                break;
        }
    }
}
