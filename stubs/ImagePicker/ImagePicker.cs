// Stand-in for the native image picker plugin: the device's gallery holds the one picture the setting IMAGE_PICKER_PICTURE
// names (a file path); Open copies it where it is told and hands that path back. With none set the player cancels:
// nothing calls back.
using System;
using System.IO;

public static class ImagePicker
{
	public static void SetResultImageSize(int width, int height) { }
	public static void Open(string directory, string fileName, Action<string> onPicked)
	{
		string picture = Environment.GetEnvironmentVariable("IMAGE_PICKER_PICTURE");
		if (string.IsNullOrEmpty(picture)) return;
		string path = Path.Combine(directory, fileName);
		Directory.CreateDirectory(directory);
		File.Copy(picture, path, true);
		onPicked(path);
	}
}
