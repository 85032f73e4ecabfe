/*
 * Holds the sound option and per-set level completion counts as static fields shared by every
 * scene. Start loads them from PlayerPrefs, and SaveAllData writes them back under the same keys.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Before Init runs these statics keep C# defaults, so OptSound reads 0 rather than its stored
    /// default of 1.
    /// </summary>
    public static int OptSound;
    public static int S1LevelsCompleted, S2LevelsCompleted, S3LevelsCompleted, S4LevelsCompleted, S5LevelsCompleted, S6LevelsCompleted;
    void Init()
    {
        // Sound defaults to 1 and completion counts default to 0 when no saved key exists.
        OptSound = PlayerPrefs.GetInt("OptSound", 1);

        S1LevelsCompleted = PlayerPrefs.GetInt("S1LevelsCompleted", 0);

        S2LevelsCompleted = PlayerPrefs.GetInt("S2LevelsCompleted", 0);

        S3LevelsCompleted = PlayerPrefs.GetInt("S3LevelsCompleted", 0);

        S4LevelsCompleted = PlayerPrefs.GetInt("S4LevelsCompleted", 0);

        S5LevelsCompleted = PlayerPrefs.GetInt("S5LevelsCompleted", 0);

        S6LevelsCompleted = PlayerPrefs.GetInt("S6LevelsCompleted", 0);
    }

    /// <summary>
    /// Static, so any script can call it without a reference to this component. Key names must
    /// match those read in Init.
    /// </summary>
    public static void SaveAllData()
    {
        PlayerPrefs.SetInt("OptSound", OptSound);
        PlayerPrefs.SetInt("S1LevelsCompleted", S1LevelsCompleted);
        PlayerPrefs.SetInt("S2LevelsCompleted", S2LevelsCompleted);
        PlayerPrefs.SetInt("S3LevelsCompleted", S3LevelsCompleted);
        PlayerPrefs.SetInt("S4LevelsCompleted", S4LevelsCompleted);
        PlayerPrefs.SetInt("S5LevelsCompleted", S5LevelsCompleted);
        PlayerPrefs.SetInt("S6LevelsCompleted", S6LevelsCompleted);
    }
    void Start()
    {
        Init();
    }
}
