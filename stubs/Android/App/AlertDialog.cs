// Stand-in for Android (Mono.Android): a dialog; its message goes to standard output as the screen would show it.
using System;
using Android.Content;

namespace Android.App
{
	public class AlertDialog : Java.Lang.Object
	{
		private readonly string message;

		private AlertDialog(string message)
		{
			this.message = message;
		}

		public void Show()
		{
			Console.WriteLine("[dialog] " + message);
		}

		public class Builder : Java.Lang.Object
		{
			private string message;

			public Builder(Context context)
			{
			}

			public Builder SetMessage(string message)
			{
				this.message = message;
				return this;
			}

			public AlertDialog Show()
			{
				var dialog = new AlertDialog(message);
				dialog.Show();
				return dialog;
			}
		}
	}
}
