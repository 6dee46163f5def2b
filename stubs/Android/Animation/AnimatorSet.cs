// Stand-in for Android (Mono.Android): animations played together.
namespace Android.Animation
{
	public class AnimatorSet : Animator
	{
		private Animator[] items = new Animator[0];

		public void PlayTogether(params Animator[] items)
		{
			this.items = items;
		}

		protected override void Run()
		{
			foreach (Animator item in items)
			{
				item.Start();
			}
		}
	}
}
