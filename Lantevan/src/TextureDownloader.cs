/*
 * Gets a texture for a URL from a local cache keyed by the URL's last path segment. If the cache
 * has no texture, it downloads the URL instead and caches any texture it receives before passing
 * it to onDone.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TextureDownloader : MonoBehaviour
{
    public Coroutine StartDownLoadFromCacheOrServer(string url, Action<Texture2D> onDone)
    {
        string name = GetName(url);
        return StorageManager.LoadImageFromCache(name, tex =>
        {
            // Skips the rest of the callback if this component was destroyed before the cache
            // lookup finished.
            if(this == null) return;

            if(tex == null)
            {
                MainThreadRunner.RunCoroutine(RoutineDownLoadFromServer(url, onDone));
            }
            else
            {
                onDone(tex);
            }
        });
    }

    private IEnumerator RoutineDownLoadFromServer(string url, Action<Texture2D> onDone)
    {
        var www = new WWW(url);
        yield return www;
        if(!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }
        if(www.texture != null)
        {
            StorageManager.SaveImageToCache(www.texture, GetName(url));
        }

        // onDone still runs after a download error, with whatever texture www returned.
        onDone(www.texture);
    }

    private string GetName(string url)
    {
        if(url == null) return string.Empty;

        int lastSlash = url.LastIndexOf('/');
        if(lastSlash == -1) return url;
        if(lastSlash == url.Length - 1) return string.Empty;

        return url.Substring(lastSlash + 1);
    }

    void OnDestroy()
    {
    }
}
