/*
 * Placeholder store and mail settings.
 */
public static class AdNetworkID_Android
{
	public static string PACKAGE_NAME = "com.example.huntinggame";
	public static string MORE_APPS_URL = "https://www.example.com/more-apps";
	public static string EMAIL_SUBJECT = "Feedback";
	public static string EMAIL_VERSION = "1.0";
}
