/*
 * Holds shared static data and has no methods: string names for saved values such as coins, the
 * selected and unlocked truck, game mode and level, and per-level best times and stars, plus fixed
 * tables of truck prices and level groupings. Every member is static, so other code reads it
 * through the class name without an instance. Each per-level array has 25 entries, one for each of
 * the level numbers 1 to 25 used in the theme tables.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyGamePrefs : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class assigns this static reference, so it stays null until other code sets
    /// it.
    /// </summary>
    public static MyGamePrefs myScript;

    public static string TotalCash = "Total_CoinsA";
    public static string Selected_Vehicle = "Selected_TruckA"; //---Selected Truck index value
    public static string Selected_GameMode = "Selected_GameModeA";
    public static string Selected_LevelNo = "Selected_MissionNoB"; //---Selected level No
    public static string Selected_LevelNoVs = "Selected_LevelNoVsC";
    public static string Unlkd_Vehicle = "Unlkd_TruckA";
    public static string Unlkd_LevelNo = "Unlkd_LevelNoB"; //---Unlocked level No
    public static string Unlkd_LevelNoVs = "Unlkd_LevelNoVsC";
    /// <summary>
    /// Index i holds the name for level i + 1, so level 1 uses index 0 and level 25 uses index 24;
    /// the Dummy and Vs arrays below follow the same 25-entry layout.
    /// </summary>
    public static string[] Level_BestTime = new string[] { "Level_BestTime1", "Level_BestTime2", "Level_BestTime3", "Level_BestTime4", "Level_BestTime5", "Level_BestTime6", "Level_BestTime7", "Level_BestTime8", "Level_BestTime9", "Level_BestTime10", "Level_BestTime11", "Level_BestTime12", "Level_BestTime13", "Level_BestTime14", "Level_BestTime15", "Level_BestTime16", "Level_BestTime17", "Level_BestTime18", "Level_BestTime19", "Level_BestTime20", "Level_BestTime21", "Level_BestTime22", "Level_BestTime23", "Level_BestTime24", "Level_BestTime25" };
    public static string[] Level_DummyBestTime = new string[] { "Level_DummyBestTime1", "Level_DummyBestTime2", "Level_DummyBestTime3", "Level_DummyBestTime4", "Level_DummyBestTime5", "Level_DummyBestTime6", "Level_DummyBestTime7", "Level_DummyBestTime8", "Level_DummyBestTime9", "Level_DummyBestTime10", "Level_DummyBestTime11", "Level_DummyBestTime12", "Level_DummyBestTime13", "Level_DummyBestTime14", "Level_DummyBestTime15", "Level_DummyBestTime16", "Level_DummyBestTime17", "Level_DummyBestTime18", "Level_DummyBestTime19", "Level_DummyBestTime20", "Level_DummyBestTime21", "Level_DummyBestTime22", "Level_DummyBestTime23", "Level_DummyBestTime24", "Level_DummyBestTime25" };
    public static string[] Level_BestTimeVs = new string[] { "Level_BestTimeVs1", "Level_BestTimeVs2", "Level_BestTimeVs3", "Level_BestTimeVs4", "Level_BestTimeVs5", "Level_BestTimeVs6", "Level_BestTimeVs7", "Level_BestTimeVs8", "Level_BestTimeVs9", "Level_BestTimeVs10", "Level_BestTimeVs11", "Level_BestTimeVs12", "Level_BestTimeVs13", "Level_BestTimeVs14", "Level_BestTimeVs15", "Level_BestTimeVs16", "Level_BestTimeVs17", "Level_BestTimeVs18", "Level_BestTimeVs19", "Level_BestTimeVs20", "Level_BestTimeVs21", "Level_BestTimeVs22", "Level_BestTimeVs23", "Level_BestTimeVs24", "Level_BestTimeVs25" };
    public static string[] Level_DummyBestTimeVs = new string[] { "Level_DummyBestTimeVs1", "Level_DummyBestTimeVs2", "Level_DummyBestTimeVs3", "Level_DummyBestTimeVs4", "Level_DummyBestTimeVs5", "Level_DummyBestTimeVs6", "Level_DummyBestTimeVs7", "Level_DummyBestTimeVs8", "Level_DummyBestTimeVs9", "Level_DummyBestTimeVs10", "Level_DummyBestTimeVs11", "Level_DummyBestTimeVs12", "Level_DummyBestTimeVs13", "Level_DummyBestTimeVs14", "Level_DummyBestTimeVs15", "Level_DummyBestTimeVs16", "Level_DummyBestTimeVs17", "Level_DummyBestTimeVs18", "Level_DummyBestTimeVs19", "Level_DummyBestTimeVs20", "Level_DummyBestTimeVs21", "Level_DummyBestTimeVs22", "Level_DummyBestTimeVs23", "Level_DummyBestTimeVs24", "Level_DummyBestTimeVs25" };
    public static string Level_Stars = "Level_StarsA";
    public static string Level_StarsVs = "Level_StarsAB";

    /// <summary>
    /// Indexed by truck number: index 0 costs 0, so the first truck is free, and with six entries
    /// the valid indexes run from 0 to 5.
    /// </summary>
    public static int[] TruckPrices = new int[] { 0, 5000, 10000, 20000, 30000, 40000 };

    /// <summary>
    /// Starts empty and is shared across scenes, because static fields keep their values when a new
    /// scene loads.
    /// </summary>
    public static string CameFrom = string.Empty;

    /// <summary>
    /// Levels 1 to 25 are split by remainder mod 3: remainder 1 goes here, 2 into Theme2Levels and
    /// 0 into Theme3Levels. For example, level 14 gives 14 % 3 = 2, so it is in Theme2Levels. The
    /// three arrays hold 9 + 8 + 8 = 25 levels in all.
    /// </summary>
    public static int[] Theme1Levels = new int[] { 1, 4, 7, 10, 13, 16, 19, 22, 25 };
    public static int[] Theme2Levels = new int[] { 2, 5, 8, 11, 14, 17, 20, 23 };
    public static int[] Theme3Levels = new int[] { 3, 6, 9, 12, 15, 18, 21, 24 };

    /// <summary>
    /// These lists overlap the theme arrays; for example, 8 is also in Theme2Levels.
    /// </summary>
    public static int[] LavaLevles = new int[] { 8, 16, 24 };
    public static int[] StarLevles = new int[] { 12, 17, 20 };
}
