using Android.Media;

namespace LogicGames3
{
	public static class SoundHelpers
	{
		public static void PlaySound(SoundType sound)
		{
			new ToneGenerator(Stream.System, 50).StartTone(Tone.PropBeep, 50);
		}
	}
}
