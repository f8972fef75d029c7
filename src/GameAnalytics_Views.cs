/*
 * Defines six named enum values for use elsewhere.
 */
using UnityEngine;

public enum GameAnalytics_Views
{
    /// <summary>
    /// Numbered 0 to 5 by order; reordering changes each value.
    /// </summary>
    MainMenu, CarSelection, LevelSelectionScene, Mode_Selection, GamePlay, Game_Over
}
