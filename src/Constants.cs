/// <summary>
/// Shared compile-time constants: a 960 by 640 reference size, a shot count of 11, and four in-app
/// product identifier strings.
/// </summary>
public static class Constants
{
	//custom width and height are defined here
	public const float customWidth = 960f;
	public const float customHeight = 640f;
	public const int totalNumberOfShots = 11;
	
	public const string IN_APP_PRODUCT_ID_1 = "coinpack1";
	public const string IN_APP_PRODUCT_ID_2 = "coinpack2";
	public const string IN_APP_PRODUCT_ID_3 = "coinpack3";
	public const string IN_APP_PRODUCT_ID_4 = "coinpack4";
}
