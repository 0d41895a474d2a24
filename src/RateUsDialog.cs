using UnityEngine;

/// <summary>
/// Rate-us prompt, drawn by its owner's OnGUI while shown; its "Sure" and "Later" buttons raise the
/// events below.
/// </summary>
public class RateUsDialog
{
	public delegate void Button_OnClick();
	public event Button_OnClick RateUs_Button_Sure_OnClick;
	public event Button_OnClick RateUs_Button_Later_OnClick;
	public bool isShown;

	public void Show()
	{
		isShown = true;
	}

	public void Hide()
	{
		isShown = false;
	}

	public void OnGUI()
	{
		GUI.Box(new Rect(Utils.getX(200f), Utils.getY(100f), Utils.getX(400f), Utils.getY(250f)),
			"Do you enjoy the game? Please rate us!");
		if (GUI.Button(new Rect(Utils.getX(230f), Utils.getY(260f), Utils.getX(150f), Utils.getY(60f)), "Sure") &&
		    RateUs_Button_Sure_OnClick != null)
		{
			RateUs_Button_Sure_OnClick();
		}
		if (GUI.Button(new Rect(Utils.getX(420f), Utils.getY(260f), Utils.getX(150f), Utils.getY(60f)), "Later") &&
		    RateUs_Button_Later_OnClick != null)
		{
			RateUs_Button_Later_OnClick();
		}
	}
}
