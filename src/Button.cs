using UnityEngine;

/// <summary>
/// Menu button: raises TouchDown_Click_Event when a tap lands on its collider, unless the menu has
/// blocked the buttons (MainMenuSceneScript.disableButtons) while a dialog or panel is open.
/// </summary>
public class Button : MonoBehaviour
{
	public delegate void TouchDown_Click();
	public event TouchDown_Click TouchDown_Click_Event;

	private void Update()
	{
		if (!MainMenuSceneScript.disableButtons && IsTapped(gameObject) && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event();
		}
	}

	/// <summary>
	/// True when this frame's tap, cast from the main camera, hits the object's own collider.
	/// </summary>
	public static bool IsTapped(GameObject button)
	{
		RaycastHit hit;
		return Input.GetMouseButtonDown(0) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) &&
		       hit.collider.gameObject == button;
	}
}
