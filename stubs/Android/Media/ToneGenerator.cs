// Stand-in for Android (Mono.Android): the sound device; the stand-in plays nothing.
namespace Android.Media
{
	public enum Stream
	{
		System = 1
	}

	public enum Tone
	{
		PropBeep = 24
	}

	public class ToneGenerator : Java.Lang.Object
	{
		public ToneGenerator(Stream streamType, int volume)
		{
		}

		public bool StartTone(Tone toneType, int durationMs)
		{
			return true;
		}
	}
}
