/*
 * Shows and hides the sibling ProfileEditorView as the garage page changes, through a
 * GaragePageController delegate hooked in Awake and released in OnDestroy.
 */
using UnityEngine;

public class ProfileEditorBinding : MonoBehaviour
{
    ProfileEditorView _cProfileEditorView;
    void Awake()
    {
        _cProfileEditorView = GetComponent<ProfileEditorView>();

        GaragePageController.delegateOnPageChange += OnPageChanged;
    }

    void OnDestroy()
    {
        GaragePageController.delegateOnPageChange -= OnPageChanged;
    }

    void OnPageChanged(GaragePageController.PageType lastPage, GaragePageController.PageType currentPage)
    {
        // When both the last and current page are ProfileEditor, Hide runs before Show, so the
        // view ends up shown.
        if (lastPage == GaragePageController.PageType.ProfileEditor)
        {
            _cProfileEditorView.Hide();
        }

        if (currentPage == GaragePageController.PageType.ProfileEditor)
        {
            _cProfileEditorView.Show();
        }
    }
}
