// Stand-in for Android (Mono.Android): an app's context, with its resources, assets and private preferences.
using Android.Content.Res;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public Resources Resources
		{
			get { return Resources.System; }
		}

		public AssetManager Assets
		{
			get { return AssetManager.Instance; }
		}

		public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
		{
			return SharedPreferences.Get(name);
		}
	}
}
