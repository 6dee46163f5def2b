// Stand-in for Android (Mono.Android): animates one float property of an object ("alpha", "translationX", ...);
// here it sets the property to its last value at once.
using System.Reflection;

namespace Android.Animation
{
	public class ObjectAnimator : Animator
	{
		private Java.Lang.Object target;
		private PropertyInfo property;
		private float[] values;

		public static ObjectAnimator OfFloat(Java.Lang.Object target, string propertyName, params float[] values)
		{
			string name = char.ToUpperInvariant(propertyName[0]) + propertyName.Substring(1);
			return new ObjectAnimator { target = target, property = target.GetType().GetProperty(name), values = values };
		}

		protected override void Run()
		{
			property.SetValue(target, values[values.Length - 1]);
		}
	}
}
