using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Coroutines for the UI's small animations; the caller runs them with StartCoroutine.
/// </summary>
public static class AnimationUtils
{
    public static IEnumerator RectMeshFadeIn(Transform root, float duration, float from, float to, float delay = 0)
    {
        return RectMeshFade(root, duration, from, to, delay);
    }

    public static IEnumerator RectMeshFadeOut(Transform root, float duration, float from, float to, float delay = 0)
    {
        return RectMeshFade(root, duration, from, to, delay);
    }

    /// <summary>
    /// Takes the alpha of every RectMesh under root from one value to the other, after delay.
    /// </summary>
    private static IEnumerator RectMeshFade(Transform root, float duration, float from, float to, float delay)
    {
        RectMesh[] meshes = root.GetComponentsInChildren<RectMesh>(true);
        SetAlpha(meshes, from);
        if (delay > 0) yield return new WaitForSeconds(delay);
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            SetAlpha(meshes, Mathf.Lerp(from, to, t / duration));
            yield return null;
        }
        SetAlpha(meshes, to);
    }

    private static void SetAlpha(RectMesh[] meshes, float alpha)
    {
        foreach (var mesh in meshes)
        {
            if (mesh != null) mesh.alpha = alpha;
        }
    }

    /// <summary>
    /// Counts from the number the label shows (0 if none) to target over duration, handing each
    /// value to onUpdate, then calls onDone.
    /// </summary>
    public static IEnumerator NumberChangeAnimation(NativeTextSprite label, int target, float duration, Action<float> onUpdate, Action onDone)
    {
        int start;
        int.TryParse(label.text, out start);
        for (float t = 0; t < duration; t += Time.deltaTime)
        {
            onUpdate(Mathf.Lerp(start, target, t / duration));
            yield return null;
        }
        onDone();
    }

    /// <summary>
    /// Types content into text at charsPerMinute.
    /// </summary>
    public static IEnumerator TextTypingCoroutine(NativeRichText text, string content, float charsPerMinute)
    {
        float shown = 0;
        while (shown < content.Length)
        {
            shown += Time.deltaTime * charsPerMinute / 60f;
            text.text = content.Substring(0, Mathf.Min((int)shown, content.Length));
            yield return null;
        }
    }
}
