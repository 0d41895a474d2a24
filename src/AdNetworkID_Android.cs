/// <summary>
/// Store identifiers of the Android build: the game's package id and the publisher's page.
/// </summary>
public class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.trafficcar";
	public const string MORE_APPS_URL = "market://search?q=pub:Example";
}
