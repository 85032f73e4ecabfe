/*
 * On click, toggles pause through LevelController, but only while a level is being played.
 */
using UnityEngine;

public class GUIButton_PauseGame : MonoBehaviour
{
	void OnClick()
    {
        if (LevelController.IsPlaying)
        {
            if (LevelController.Paused)
            {
                LevelController.ResumeGame();
            }
            else
            {
                LevelController.PauseGame();
            }
        }
    }
}
