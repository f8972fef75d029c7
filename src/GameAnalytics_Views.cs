using UnityEngine;

public enum GameAnalytics_Views
{
    /// <summary>
    /// Implicit values run 0 to 5 in order; reordering renumbers screens.
    /// </summary>
    MainMenu, CarSelection, LevelSelectionScene, Mode_Selection, GamePlay, Game_Over
}
