// Stand-in for Android (Mono.Android): the root of the managed peers of Java objects.
namespace Java.Lang
{
	public class Object : System.IDisposable
	{
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
