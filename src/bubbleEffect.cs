using UnityEngine;

/*
	This script pulses its object's scale gently around 1 to draw the eye to a button.
*/
public class bubbleEffect : MonoBehaviour {

	public float speed = 4f , size = 0.05f;
	float timer;

	void Update () {
		timer += Time.deltaTime;
		// With size 0.05 the scale swings between 0.95 and 1.05.
		float scale = 1 + Mathf.Sin (timer * speed) * size;
		transform.localScale = new Vector3 (scale , scale , scale);
	}
}
