/// <summary>
/// DataEnemy rows are indexed by level 0 to 3, PlayerSkill by element and then skill level 0 to 2;
/// the column orders are in the comments below. Example: a level 1 enemy has 150 blood and energy
/// 6, and fire at skill level 0 deals 20.
/// </summary>
public class Define
{
    /**
     * enemy of each level : dame, attspeed, rangeatt, rangesee (squared), blood, movespeed, anim, energy
     */
    public static int[][] DataEnemy =
    {
        new int[] {10, 10, 1, 16, 100, 5, 0, 5},
        new int[] {15, 10, 1, 16, 150, 5, 1, 6},
        new int[] {20, 9, 1, 16, 220, 6, 2, 8},
        new int[] {30, 8, 1, 16, 300, 6, 3, 10}
    };

    /**
     * player of each element and skill level : dame, attspeed, rangeatt, blood, armor, xxxx, moveskill, anim, animeffect, cost
     * element 0 fire, 1 ice, 2 wind, 3 earth
     */
    public static int[][][] PlayerSkill =
    {
        new int[][]
        {
            new int[] {20, 10, 4, 100, 1, 0, 1, 0, 0, 50},
            new int[] {30, 10, 4, 120, 1, 0, 1, 0, 0, 50},
            new int[] {40, 9, 5, 140, 2, 0, 1, 0, 0, 50}
        },
        new int[][]
        {
            new int[] {15, 12, 4, 100, 1, 0, 1, 1, 1, 60},
            new int[] {20, 12, 4, 120, 1, 0, 1, 1, 1, 60},
            new int[] {25, 11, 5, 140, 2, 0, 1, 1, 1, 60}
        },
        new int[][]
        {
            new int[] {10, 15, 3, 100, 1, 0, 0, 2, 2, 70},
            new int[] {15, 15, 3, 120, 1, 0, 0, 2, 2, 70},
            new int[] {20, 14, 4, 140, 2, 0, 0, 2, 2, 70}
        },
        new int[][]
        {
            new int[] {25, 10, 1, 200, 3, 0, 0, 4, 3, 80},
            new int[] {35, 10, 1, 250, 4, 0, 0, 4, 3, 80},
            new int[] {45, 9, 1, 300, 5, 0, 0, 4, 3, 80}
        }
    };
}
