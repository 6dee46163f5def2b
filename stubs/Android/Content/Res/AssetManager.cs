// Stand-in for Android (Mono.Android): opens the app's assets, copied beside the program in Assets/.
using System;
using System.IO;

namespace Android.Content.Res
{
	public class AssetManager : Java.Lang.Object
	{
		internal static AssetManager Instance { get; } = new AssetManager();

		public Stream Open(string fileName)
		{
			return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", fileName));
		}
	}
}
