// Stand-in for the native image picker plugin: there is no picker on this machine, so nothing is ever picked.
using System;

public static class ImagePicker
{
	public static void SetResultImageSize(int width, int height) { }
	public static void Open(string directory, string fileName, Action<string> onPicked) { }
}
