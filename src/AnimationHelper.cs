/*
 * Builds view animations from ObjectAnimators on the "translationX", "translationY" and "alpha"
 * properties. The first two helpers return their animator unstarted, so the caller decides when it
 * runs. CrossFadeImage chains two Alpha fades and starts them itself.
 */
using Android.Animation;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace LogicGames3
{
	public static class AnimationHelper
	{
		public static AnimatorSet CreateTranslateAnimation(View view, long duration, long startDelay, float fromX, float toX, float fromY, float toY)
		{
			var animatorSet = new AnimatorSet();
			// PlayTogether runs both axes over the same time, so unequal distances give a straight
			// diagonal move.
			animatorSet.PlayTogether(ObjectAnimator.OfFloat(view, "translationX", fromX, toX), ObjectAnimator.OfFloat(view, "translationY", fromY, toY));
			animatorSet.SetDuration(duration);
			animatorSet.StartDelay = startDelay;
			return animatorSet;
		}

		// Fades the view to toAlpha, from its own alpha, or from transparent when fromTransparent holds.
		public static ObjectAnimator Alpha(View view, long duration, long startDelay, float toAlpha, bool fromTransparent)
		{
			var animator = ObjectAnimator.OfFloat(view, "alpha", fromTransparent ? 0f : view.Alpha, toAlpha);
			animator.SetDuration(duration);
			animator.StartDelay = startDelay;
			return animator;
		}

		public static void CrossFadeImage(ImageView view, long duration, Drawable fromImage, Drawable toImage)
		{
			view.SetImageDrawable(fromImage);
			// Each half gets duration / 2 by integer division, so 400 ms gives 200 out and 200 in,
			// and 401 ms also gives 200 each.
			ObjectAnimator fadeOut = Alpha(view, duration / 2, 0, 0f, false);
			fadeOut.AnimationEnd += (sender, e) =>
			{
				view.SetImageDrawable(toImage);
				// fromTransparent makes the fade-in start at alpha 0, where the fade-out left the
				// view.
				Alpha(view, duration / 2, 0, 1f, true).Start();
			};
			fadeOut.Start();
		}
	}
}
