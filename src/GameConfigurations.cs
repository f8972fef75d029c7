public static class GameConfigurations
{
	// Only the first level is open until one is completed.
	public static int UnlockedLevelsAtStart = 1;
}
