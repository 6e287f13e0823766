/// <summary>
/// Holds string keys for the main menu, in-game HUD and game-over screens.
/// </summary>
public class ScreenNames {
	public static string MainMenu 	= "MainMenu";
	public static string InGameHUD 	= "InGameHUD";
	public static string GameOver 	= "GameOver";
}
