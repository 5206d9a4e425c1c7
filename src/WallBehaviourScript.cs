/*
 * Slides the object left at a steady 3 units per second, scaled by frame time.
 */
using UnityEngine;

public class WallBehaviourScript : MonoBehaviour {

	private Vector2 speed;

	void Start () {
		speed = new Vector2( -3, 0 );
	}

	void Update () {
		transform.Translate(speed * Time.deltaTime);
	}
}
