/*
 * Shows or hides the SocialView on the same GameObject as the garage page changes: leaving the
 * Social page hides it, entering it shows it. OnDestroy removes the handler.
 */
using UnityEngine;

public class SocialViewBinding : MonoBehaviour
{
    private SocialView _socialView;

    private void Awake()
    {
        _socialView = GetComponent<SocialView>();
        GaragePageController.delegateOnPageChange += OnPageChanged;
    }

    private void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    private void OnPageChanged(GaragePageController.PageType prev, GaragePageController.PageType current)
    {
        if (prev == GaragePageController.PageType.Social)
        {
            _socialView.Hide();
        }

        if (current == GaragePageController.PageType.Social)
        {
            _socialView.Show();
        }
    }
}
