// Stand-in for Android (Mono.Android): the device keeps preferences on its storage; this one keeps them while the process runs.
using System.Collections.Generic;

namespace Android.Content
{
	internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		private static readonly Dictionary<string, SharedPreferences> all = new Dictionary<string, SharedPreferences>();

		private readonly Dictionary<string, string> values = new Dictionary<string, string>();

		internal static SharedPreferences Get(string name)
		{
			if (!all.TryGetValue(name, out SharedPreferences preferences))
			{
				preferences = new SharedPreferences();
				all[name] = preferences;
			}
			return preferences;
		}

		public string GetString(string key, string defValue)
		{
			return values.TryGetValue(key, out string value) ? value : defValue;
		}

		/// <summary>
		/// Edits take effect at once here; on Android, edits show only after Commit or Apply.
		/// </summary>
		public ISharedPreferencesEditor Edit()
		{
			return this;
		}

		public ISharedPreferencesEditor PutString(string key, string value)
		{
			values[key] = value;
			return this;
		}

		public bool Commit()
		{
			return true;
		}
	}
}
