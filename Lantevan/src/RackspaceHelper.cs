using System;
using Lantevan.Jallabex.Protocol.Cloudfile;

/// <summary>
/// Puts files (the players' own avatars) on the cloud file store. Where the store is and the token
/// to write to it come from the game server at logon.
/// </summary>
public static class RackspaceHelper
{
	private static CloudFile _config;

	public static void LoadConfigFromServer(Action onDone)
	{
		DRNetwork.RequestCloudFileConfig(config =>
		{
			if (config != null)
			{
				_config = config;
			}
			if (onDone != null)
			{
				onDone();
			}
		});
	}

	/// <summary>
	/// onDone gets the file's address on the store, or null when the upload failed or the store is
	/// not known yet; it runs on the main thread.
	/// </summary>
	public static void Upload(string fileName, byte[] data, Action<string> onDone)
	{
		CloudFile config = _config;
		if (config == null)
		{
			onDone(null);
			return;
		}
		RackspaceClient.RackspaceUploader.asynUploadFile(config.StorageUrl, config.Container, config.AuthToken, data, fileName,
			(name, param) => MainThreadRunner.Run(() => onDone(name == null ? null : config.StorageUrl + "/" + config.Container + "/" + name)),
			null);
	}
}
