/*
 * Counts card-game levels from -1. Each SetNextLevel advances it, and the level indexes a card
 * count (3, 4, 6) and a wait time (3, 5, 6 seconds). GetNumOfLevel and getWaitSeconds need a level
 * from 0 to 2.
 */
using UnityEngine;

public class GL7GameData
{
    private int[] Nums = {3, 4, 6};

    public const int MaxLevel = 3;

    /// <summary>
    /// -1 means not started. The first SetNextLevel moves it to 0.
    /// </summary>
    public int CurrentLevel =-1;

    public void SetNextLevel()
    {
        // From -1 the first call gives 0, and each later call adds one.
        if (this.CurrentLevel < 0) { this.CurrentLevel = 0; }
        else { this.CurrentLevel++; }
    }

    public bool IsCompleteLevel() { return this.CurrentLevel >= MaxLevel; }

    /// <summary>
    /// True while on level 2, the last playable one.
    /// </summary>
    public bool IsWillCompleteLevel() { return (this.CurrentLevel + 1) >= MaxLevel; }

    public int GetNumOfLevel() { return this.Nums[CurrentLevel]; }

    public float getWaitSeconds() {
        float[] seconds = { 3f, 5f, 6f };
        return seconds[CurrentLevel];
    }
}
