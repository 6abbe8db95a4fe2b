/*
 * Static settings shared across scenes: character and platform enums, a pause flag, and the
 * lower-case platform name used in input axis names.
 */
using UnityEngine;

static class Game {

	public enum Character { Viking = 1, Pirate = 2, Knight = 3, Ninja = 4 };
	public enum Platform { PC, GameStick, Android, Other };

	public static string FlurryKey = "YOUR_FLURRY_API_KEY";

	public static Platform platform = Platform.GameStick;
	public static string platformName;
	public static bool isPaused = false;

	static Game() {
		// GameStick becomes "gamestick".
		platformName = platform.ToString().ToLower();
	}
}
