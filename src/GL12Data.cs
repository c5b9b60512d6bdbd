/*
 * Holds three fixed levels, each with two paths written as (row, col) grid pairs, and tracks the
 * level and path in play. Reset picks a random level and goes back to the first path, and
 * NextPathComplete steps to the second path and reports when both are done. The other helpers read
 * the ends of the current path and the unit direction between two steps.
 */
using UnityEngine;

public class GL12Data {
    int CurrentLevel;
    public int CurrentPath;
    public int MaxPath;
    bool IsGameFirst = true;

    public static Level12Data[] ListData 
    = new Level12Data[] {
	new Level12Data(){ 
        PathA = new int[,]{ 
                            {2,5},{2,6},{2,7},{1,7},{1,8},{1,9},
                            }, 
        PathB = new int[,]{ 
                            {3,6},{3,7},{2,7},{2,8},{1,8},{1,9},
                            } },

    new Level12Data(){ 
        PathA = new int[,]{ 
                            {3,4},{3,3},{2,3},{1,3},{1,2},
                            }, 
        PathB = new int[,]{ 
                            {3,4},{4,4},{5,4},{6,4},{6,3},{6,2},
                            } },

    new Level12Data(){ 
        PathA = new int[,]{ 
                            {3,4},{3,3},{4,3},{5,3},{6,3},{6,2},
                            }, 
        PathB = new int[,]{ 
                            {3,6},{3,7},{4,7},{5,7},{5,8},{6,8},{6,9},
                            } },
    };

    public GL12Data()
    {
        // The first NextPathComplete only clears the first-time flag, so a caller's first call
        // already advances the path.
        NextPathComplete();
        Reset();
    }

    public void Reset()
    {
        // Each level appears five times, so all three are equally likely.
        int[] levels = { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1, 2 };

        CurrentLevel = levels[Random.Range(0, levels.Length)];
        MaxPath = 2;
        CurrentPath = 0;
    }

    public bool NextPathComplete()
    {
        // The first call ever returns false without advancing. Later calls step the path: with
        // MaxPath 2, going from 0 to 1 returns false and from 1 to 2 returns true.
        if (IsGameFirst)
        {
            IsGameFirst = false;
            CurrentPath = 0;
            return false;
        }
            
        else CurrentPath++;

        if (CurrentPath >= MaxPath) return true;
        return false;
    }

    public int [,] getCurrentPath()
    {
        // Path 0 is PathA and any other value PathB, so a completed count of 2 still yields PathB.
        return CurrentPath == 0 ? ListData[CurrentLevel].PathA : ListData[CurrentLevel].PathB;
    }

    public void getHead(out int x, out int y)
    {
        x = getCurrentPath()[0, 0];
        y = getCurrentPath()[0, 1];
    }

    public void getTail(out int x, out int y)
    {
        int l = getCurrentPath().GetLength(0);
        x = getCurrentPath()[l-1, 0];
        y = getCurrentPath()[l-1, 1];
    }
    public void getValueAt(out int x, out int y)
    {
        // Both outputs are set to 0 whatever the state.
        x = 0;
        y = 0;
    }

    //获取终点的最后一步
    public Vector3 getLastStep()
    {
        // Needs a path of at least two points.
        int l = getCurrentPath().GetLength(0);
        return getDirectionFrom(getCurrentPath(), l - 2, l - 1);
    }
    //获取任意两步之间的方向
    public static Vector3 getDirectionFrom(int[,] map, int p, int q)
    {
        // The same row means a horizontal move, +x toward a higher column; otherwise y is +1 when
        // the row number falls, e.g. (2,7) to (1,7) gives (0,1,0). Pairs differing in both row and
        // column are treated as vertical.
        int fromRow = map[p, 0];
        int fromCol = map[p, 1];
        int toRow = map[q, 0];
        int toCol = map[q, 1];
        if (fromRow == toRow)
        {
            return new Vector3(toCol > fromCol ? 1 : -1, 0, 0);
        }
        else
        {
            return new Vector3(0, toRow > fromRow ? -1 : 1, 0);
        }
    }
}
/// <summary>
/// Each path is an N×2 array of (row, col) rows in walking order.
/// </summary>
public class Level12Data
{
    public int[,] PathA { get; set; }
    public int[,] PathB { get; set; }
}
