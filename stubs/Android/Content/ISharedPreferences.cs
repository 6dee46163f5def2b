// Stand-in for Android (Mono.Android): an app's private key-value preferences.
namespace Android.Content
{
	public interface ISharedPreferences
	{
		string GetString(string key, string defValue);

		ISharedPreferencesEditor Edit();
	}

	public interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString(string key, string value);

		bool Commit();
	}
}
