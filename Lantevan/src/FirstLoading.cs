using UnityEngine;
using System.Collections;

/// <summary>
/// Script of the first scene ("firstLoading"): reads the shipped bundle versions, which every
/// internal bundle load needs, prepares the game's folders, loads the boot bundles (dialog prefabs,
/// shaders, fonts, loading screens), starts billing and analytics, then opens the logon scene, where
/// LogonBoot boots.
/// </summary>
public class FirstLoading : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return StorageManager.LoadInternalAssetVersions();
		StorageManager.ExistOrCreateAvatarDir();
		yield return SceneController.LoadBootAssets(() =>
		{
			DRIAPHelper.Setup();
			DataAnalysis.Setup();
		});
		SceneController.ToScene(SceneController.Type.Logon);
	}
}
