/*
 * Static level state shared by gameplay scripts: whether play is running, whether it is paused,
 * and whether the king is alive. LateUpdate turns a dead king into a loss, which stops the camera
 * and reloads the current scene after two seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelController : MonoBehaviour
{

    public static bool Paused;
    public static bool IsPlaying;
    public static int BackgroundId;
    public static bool KingAlive;
    // Use this for initialization
    void Start()
    {
        // The statics survive scene loads, so they are reset here on every level start or restart.
        KingAlive = true;
        Paused = false;
        IsPlaying = true;
    }
    void LateUpdate()
    {
        // LostGame clears IsPlaying, so this check fires only once per loss.
        if (IsPlaying && !Paused && !KingAlive)
        {
            LostGame();
        }
    }

    public static void ResumeGame()
    {
        Paused = false;
        Time.timeScale = 1;
    }

    public static void PauseGame()
    {
        Paused = true;
        // A time scale of 0 also freezes WaitForSeconds coroutines, such as cooldowns and Restart,
        // until ResumeGame.
        Time.timeScale = 0;
    }

    public void LostGame()
    {
        IsPlaying = false;
        GameCamera.IsMoving = false;
        StartCoroutine(Restart());

    }

    IEnumerator Restart()
    {
        yield return new WaitForSeconds(2f);
        Application.LoadLevel(Application.loadedLevelName);
    }
}
