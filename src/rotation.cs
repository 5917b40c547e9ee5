using UnityEngine;

public class rotation : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees about the Y axis per rendered frame, so spin speed follows the frame
		// rate rather than time.
		transform.Rotate(0,2,0);
	}
}
