/*
 * Draws one texture button in the shared scaled GUI space. When it is clicked, its ButtonType
 * string becomes an editor action: change background, clear, save, load, test play, reset start,
 * switch panel, or else pick a tool and brush on EditorController.
 */
using UnityEngine;

public class GUI_EditorTextureButton : MonoBehaviour
{
	public Texture BtnTexture;
	public EditorController EditorController;
	public bool Enabled = true;
	
	public string ButtonType;
	public string ButtonSubType;
	
	public GameObject ArrowEnable;
	
	public float SizeX = 50;
	public float SizeY = 50;
	public float ButtonX;
	public float ButtonY;
	private Rect _buttonRect;

	void Start () {
		// Built once, so changes to ButtonX, ButtonY or the sizes after Start do not move the
		// button.
		_buttonRect = new Rect(ButtonX, ButtonY, SizeX, SizeY);
	}

	void OnGUI() {
		GUI.matrix = GuiScaleFactor.GuiMatrix;
		GUI.enabled = Enabled;
		if (GUI.Button(_buttonRect, BtnTexture))
		{
			switch(ButtonType)
			{
				case "BackChange":
					// ButtonSubType must be a whole number here; anything else throws before the
					// background changes.
					EditorController.BackgroundId = int.Parse(ButtonSubType);
					EditorController.ChangeBackground();
					return;
				case "Clear":
					EditorController.DestroyLevel();
					return;
				case "Save":
					EditorController.ToolSelected = "Save";
					EditorController.BrushSelected = string.Empty;
					EditorController.SaveDialog.GetComponent<GUI_SaveDialog>().ShowSaveDialog();
					return;
				case "Load":
					EditorController.ToolSelected = "Load";
					EditorController.BrushSelected = string.Empty;
					EditorController.LoadDialog.GetComponent<GUI_LoadDialog>().ShowLoadDialog();
					return;
				case "Play":
					EditorController.TestPlay();
					return;
				case "StartPosRevert":
					EditorController.StartPosition.position = Vector3.zero;
					return;
				case "Arrow":
					ArrowEnable.SetActive(true);
					// Shows ArrowEnable and hides the object that holds this button.
					gameObject.transform.parent.gameObject.SetActive(false);
					return;
				default:
					// Any other type is taken as a tool name; a non-empty subtype becomes the
					// brush, otherwise the brush is cleared.
					if (ButtonSubType != string.Empty)
					{
						EditorController.ToolSelected = ButtonType;
						EditorController.BrushSelected = ButtonSubType;
					}
					else
					{
						EditorController.ToolSelected = ButtonType;
						EditorController.BrushSelected = string.Empty;
					}
					return;
			}
		}
	}
}
