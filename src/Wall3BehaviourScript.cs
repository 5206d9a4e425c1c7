/*
 * Moves the object left and right forever at 3 units per second, between its starting x and 2
 * units to its left. It starts leftward and turns around once its world x reaches or passes either
 * end.
 */
using UnityEngine;

public class Wall3BehaviourScript : MonoBehaviour {

	private Vector2 speedLeft;
	private Vector2 speedRight;
	private float initX;
	private float finX;
	private bool movingLeft;

	void Start () {
		movingLeft = true;
		speedLeft = new Vector2(-3, 0);
		speedRight = new Vector2( 3, 0);
		initX = transform.position.x;
		finX = transform.position.x - 2;
	}
	
	void Update () {
		if (movingLeft) {
			Left ();
		} else {
			Right ();
		}
	}

	void Left () {
		if (transform.position.x > finX)
			transform.Translate (speedLeft * Time.deltaTime);	
		else
			movingLeft = false;
	}

	void Right () {
		if (transform.position.x < initX)
			transform.Translate (speedRight * Time.deltaTime);
		else
			movingLeft = true;
	}
}
