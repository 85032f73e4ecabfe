/*
 * Overlays Back and Restart buttons; each resumes the game, then loads the Editor scene or reloads
 * this one.
 */
using UnityEngine;

public class GUI_PlayMode : MonoBehaviour
{
    void OnGUI()
    {
        if (GUI.Button(new Rect(0,0,100,50), "Back"))
        {
            LevelController.ResumeGame();
            Application.LoadLevel("Editor");
        }
		if (GUI.Button(new Rect(100,0,100,50), "Restart"))
		{
			LevelController.ResumeGame();
			Application.LoadLevel(Application.loadedLevelName);
		}
    }
}
