/*
 * Four analytics event kinds; values follow declaration order from zero.
 */
using UnityEngine;

public enum GameAnalytics_Events
{
    InAppPurchased, LevelEnded, LevelStarted, VehicleSelected
}
