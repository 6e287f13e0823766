/// <summary>
/// Holds the product identifier that the main menu passes to the purchaser for ad removal.
/// </summary>
public class IAPProducts {
	public static string NoAds 	= "com.cylelio.orbit.noads";
}
