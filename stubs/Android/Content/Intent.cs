// Stand-in for Android (Mono.Android): names the activity to start and carries its extras.
using System.Collections.Generic;

namespace Android.Content
{
	/// <summary>
	/// Only string-array extras are kept; Android's Intent holds extras of many types.
	/// </summary>
	public class Intent : Java.Lang.Object
	{
		private readonly Dictionary<string, string[]> stringArrayExtras = new Dictionary<string, string[]>();

		internal string PackageName { get; private set; }

		internal string ClassName { get; private set; }

		public Intent SetClassName(string packageName, string className)
		{
			PackageName = packageName;
			ClassName = className;
			return this;
		}

		public Intent PutExtra(string name, string[] value)
		{
			stringArrayExtras[name] = value;
			return this;
		}

		public string[] GetStringArrayExtra(string name)
		{
			return stringArrayExtras.TryGetValue(name, out string[] value) ? value : null;
		}
	}
}
