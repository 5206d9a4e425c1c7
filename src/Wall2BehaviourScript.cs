/*
 * Moves the object up and down forever at 3 units per second, between its starting height and 2
 * units above it. It starts upward and turns around once its world y reaches or passes either end.
 */
using UnityEngine;

public class Wall2BehaviourScript : MonoBehaviour {

	private Vector2 speedUp;
	private Vector2 speedDown;
	private float initY;
	private float finY;
	private bool movingUp;

	void Start () {
		movingUp = true;
		speedUp = new Vector2( 0, 3 );
		speedDown = new Vector2( 0, -3 );
		initY = transform.position.y;
		finY = transform.position.y + 2;
	}

	void Update () {
		if ( movingUp ) {
			Up();
		} else {
			Down();
		}
	}

	void Up () {
		if(transform.position.y < finY)
			transform.Translate(speedUp * Time.deltaTime);	
		else
			movingUp = false;
	}
	
	void Down () {
		if( transform.position.y > initY )
			transform.Translate(speedDown * Time.deltaTime);
		else
			movingUp = true;
	}
}
