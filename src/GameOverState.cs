/// <summary>
/// Held by GameManager.gameOverState; no state is read yet.
/// </summary>
public enum GameOverState
{
}
