/*
 * Compares the locally stored asset version with serverAssetVersion, asks the server which asset
 * bundles changed, and then downloads or deletes them one at a time in coroutines run through
 * MainThreadRunner. CheckAssetVersion has to run first, because it fills the shared _updateAssets
 * map that hasAssetForDownload, totalKB and StartDownload read. Downloads may first go through a
 * carrier-data confirmation dialog and report progress in KB summed across all assets. A failed
 * file can be retried from a dialog until it succeeds or the user quits. The map is cleared once
 * every entry has been handled.
 */
using Lantevan.common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class DynamicResources
{
    private static int _localAssetsVersion = 0;
    
    /// <summary>
    /// Replaced by the server's AssetMap after a successful check; keys starting with "-" mark
    /// bundles to delete locally instead of download.
    /// </summary>
    private static Dictionary<string, AssetBean> _updateAssets = new Dictionary<string, AssetBean>();

    public static int serverAssetVersion { get; set; }

    /// <summary>
    /// RoutineCheckAssetVersion compares the value from StorageManager.LoadAssetsVersion against
    /// serverAssetVersion, so the version is saved here through StorageManager.
    /// </summary>
    public static void SaveAssetVersion()
    {
        StorageManager.SaveAssetsVersion(serverAssetVersion);
    }

    /// <summary>
    /// Example: carID 12 and version 3 give "CarPkg_12_3.unity3d".
    /// </summary>
    public static string GetCarAssetBundleNameWithVersion(int carID, int version)
    {
        return "CarPkg_" + carID + "_" + version + ".unity3d";
    }

    public static string GetCarAssetBundleName(int carID)
    {
        return "CarPkg_" + carID + ".unity3d";
    }

    private static string GetFileNameFromURL(string URL)
    {
        // Takes everything after the last '/'; for "a/b/c.unity3d", i is 3 and the result is
        // "c.unity3d", and with no slash i is -1 so the whole string is returned.
        int i = URL.LastIndexOf('/');
        return URL.Substring(i + 1, URL.Length - i - 1);
    }

    public static bool hasAssetForDownload
    {
        get { return _updateAssets.Count > 0; }
    }

    /// <summary>
    /// OK restarts the whole version check with the same onDone, so onDone runs when that new check
    /// completes.
    /// </summary>
    private static void ShowCheckVersionFailedDialog(Action onDone)
    {
        WarningDialog warningDialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting warningDialogSetting = new WarningDialogSetting();
        warningDialogSetting.isOnlyOk = true;
        warningDialogSetting.warning = StringConfig.GetString("DialogCheckVersionFailed");
        warningDialogSetting.onOK = delegate()
        {
            CheckAssetVersion(onDone);
        };
        warningDialog.Setup(warningDialogSetting);
        warningDialog.Show();
    }

    /// <summary>
    /// On carrier data this shows a confirmation dialog and returns false, where OK starts the
    /// download and No quits the application; on any other reachability it starts at once and
    /// returns true.
    /// </summary>
    private static bool CheckWifiAndDownload(Action<string, int> onStartDownload, Action onDone, Action<float> onProgress)
    {
        NetworkReachability reachability = Application.internetReachability;
        if (reachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            WarningDialog warningDialog = DialogManager.LoadDialog<WarningDialog>();
            WarningDialogSetting warningDialogSetting = new WarningDialogSetting();
            warningDialogSetting.warning = StringConfig.GetString("DialogUpdageAssets");
            warningDialogSetting.onOK = delegate()
            {
                StartDownLoadAssets(onStartDownload, onDone, onProgress);
            };
            warningDialogSetting.onNo = delegate()
            {
                Application.Quit();
            };
            warningDialog.Setup(warningDialogSetting);
            warningDialog.Show();
            return false;
        }
        else
        {
            StartDownLoadAssets(onStartDownload, onDone, onProgress);
            return true;
        }
    }

    /// <param name="onStartDownload">the string is the name of current asset, int is the total size of all assets to download.</param>
    public static void StartDownload(Action<string, int> onStartDownload, Action<float> onProgress, Action onDone)
    {
        // With nothing queued, onDone runs synchronously and no dialog is shown.
        if (_updateAssets.Count > 0)
        {
            CheckWifiAndDownload(onStartDownload, onDone, onProgress);
        }
        else
        {
            onDone();
        }
    }

    public static Coroutine CheckAssetVersion(Action onDone)
    {
        return MainThreadRunner.RunCoroutine(RoutineCheckAssetVersion(onDone));
    }

    private static IEnumerator RoutineCheckAssetVersion(Action onDone)
    {
        _localAssetsVersion = StorageManager.LoadAssetsVersion();

        // When the stored version already equals serverAssetVersion, no request is made and
        // _updateAssets keeps whatever it held before.
        if (_localAssetsVersion != serverAssetVersion)
        {
            bool gotRet = false;
            DRNetwork.CheckResourcesVersion(String.Empty, _localAssetsVersion, delegate(AssetVersionInfo info)
            {
                if (info == null)
                {
                    Debug.LogError("AssetVersionInfo is null!");
                    ShowCheckVersionFailedDialog(onDone);
                }
                else
                {
                    _updateAssets = info.AssetMap;
                    gotRet = true;
                }
            });

            // Polls once per frame; on a null result gotRet stays false, and the dialog's OK
            // starts a separate check.
            while (!gotRet)
            {
                yield return 0;
            }
        }

        onDone();
    }

    public static int totalKB
    {
        get
        {
            // Sum of Size over every queued asset, used as the KB total for progress; 0 when the
            // map is empty.
            int totalAssetKB = 0;
            foreach (string key in _updateAssets.Keys)
            {
                AssetBean assetBean = _updateAssets[key];
                totalAssetKB += assetBean.Size;
            }
            return totalAssetKB;
        }
    }

    private static void StartDownLoadAssets(Action<string, int> onStartDownload, Action onDone, Action<float> onProgress)
    {
        MainThreadRunner.RunCoroutine(RoutineDownLoadAssets(onStartDownload, onDone, onProgress));
    }

    /// <summary>
    /// Try re-enters DownLoadAssetBean with the same onDone, so the waiting download coroutine
    /// keeps waiting until an attempt succeeds; Quit closes the application.
    /// </summary>
    private static void ShowDialogDownloadFailed(string key, AssetBean assetBean, Action onDone, Action<float> onProgress)
    {
        WarningDialog warningDialog = DialogManager.LoadDialog<WarningDialog>();
        WarningDialogSetting warningDialogSetting = new WarningDialogSetting();
        warningDialogSetting.warning = StringConfig.GetString("DialogDownloadAssetsFailed");
        warningDialogSetting.okLabel = "LabelTry";
        warningDialogSetting.noLabel = "LabelQuit";
        warningDialogSetting.onOK = delegate()
        {
            DownLoadAssetBean(key, assetBean, onDone, onProgress);
        };
        warningDialogSetting.onNo = delegate()
        {
            Application.Quit();
        };
        warningDialog.Setup(warningDialogSetting);
        warningDialog.Show();
    }

    private static void DownLoadAssetBean(string key,
        AssetBean assetBean,
        Action onDone,
        Action<float> onProgress)
    {
        string assetBundle = GetFileNameFromURL(assetBean.URL);

        // A "-" key deletes the local bundle named by the URL's file name and completes at once
        // without any network request.
        if (key.StartsWith("-"))
        {
            StorageManager.DeleteAssetBundle(assetBundle);
            onDone();
        }
        else
        {
            DRNetwork.DownLoadFile(assetBean.URL, delegate(byte[] binary)
                {
                    if (binary != null)
                    {
                        // Saved under the URL's file name, the same name that a "-" entry for this
                        // URL would delete.
                        StorageManager.SaveCarAssetBundle(binary, GetFileNameFromURL(assetBean.URL));
                        onDone();
                    }
                    else
                    {
                        ShowDialogDownloadFailed(key, assetBean, onDone, onProgress);
                    }
                }, onProgress);
        }
    }

    private static IEnumerator RoutineDownLoadAssets(Action<string, int> onStartDownload, Action onDone, Action<float> onProgress)
    {
        // Lets downloads continue while the application is in the background; reset once every
        // asset is handled.
        Application.runInBackground = true;

        // Same dictionary instance as _updateAssets, so the Clear after the loop empties this map
        // too.
        Dictionary<string, AssetBean> assetMap = _updateAssets;

        int totalAssetKB = totalKB;
        int downloadedKB = 0;

        foreach (string key in assetMap.Keys)
        {
            bool gotRet = false;

            // Receives the map key, not the file name, together with the total KB of all queued
            // assets.
            onStartDownload(key, totalAssetKB);

            AssetBean assetBean = assetMap[key];

            DownLoadAssetBean(key, assetBean, delegate()
                {
                    gotRet = true;
                },
                delegate(float progress)
                {
                    // Reports cumulative KB: after a finished 200 KB asset, a 100 KB asset at
                    // progress 0.5 reports 200 + 0.5 * 100 = 250, when progress is the fraction
                    // done.
                    onProgress(downloadedKB + progress * assetBean.Size);
                });

            while (!gotRet)
            {
                yield return 0;
            }

            // Added only after the asset completes, so progress reports made during the download
            // don't count it twice.
            downloadedKB += assetBean.Size;
        }

        _updateAssets.Clear();

        onDone();

        Application.runInBackground = false;
    }

    /// <summary>
    /// Yields until AssetBundle.CreateFromMemory finishes, then passes the created bundle to
    /// onDone.
    /// </summary>
    private static IEnumerator RoutineCreateAssetBundleFromMemory(byte[] binary, Action<AssetBundle> onDone)
    {
        AssetBundleCreateRequest req = AssetBundle.CreateFromMemory(binary);
        yield return req;
        onDone(req.assetBundle);
    }
}
