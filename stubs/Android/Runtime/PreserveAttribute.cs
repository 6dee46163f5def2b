// Stand-in for Android (Mono.Android): keeps a class's members from the linker (needed by reflection, e.g. XmlSerializer).
using System;

namespace Android.Runtime
{
	[AttributeUsage(AttributeTargets.All)]
	public sealed class PreserveAttribute : Attribute
	{
		public bool AllMembers { get; set; }
	}
}
