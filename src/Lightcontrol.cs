using UnityEngine;

/// <summary>
/// Fades the light up from dark, one step per frame.
/// </summary>
public class Lightcontrol : MonoBehaviour {

	// Use this for initialization

	void Start () {
		transform.light.intensity = 0.0f;
	
	}
	
	// Update is called once per frame
	void Update () {
		// It grows by 0.001 per frame, which is about 900 frames to reach 0.9, so the speed
		// depends on frame rate.
		if (transform.light.intensity < 0.9f)
			transform.light.intensity += 0.001f;
	}
	
}
