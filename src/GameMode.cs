/// <summary>
/// A single mode, CareerMode, which is therefore also default(GameMode).
/// </summary>
public enum GameMode
{
	CareerMode
}
