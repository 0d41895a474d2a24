using UnityEngine;

/// <summary>
/// Button inside a dialog: raises TouchDown_Click_Event with itself as sender when tapped; it is
/// never blocked.
/// </summary>
public class DialogButton : MonoBehaviour
{
	public delegate void TouchDown_Click(GameObject Sender);
	public event TouchDown_Click TouchDown_Click_Event;

	private void Update()
	{
		if (Button.IsTapped(gameObject) && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
