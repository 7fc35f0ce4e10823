/*
 * Moves the camera each frame to 3 units above the car chosen by the stored "Car1" value. While a
 * target is set, it also turns to face it; CheckPointsScript sets and clears that target.
 */
using UnityEngine;
using UnityEngine.UI;


public class LookAt : MonoBehaviour {
	private GameObject lookMe;
	[HideInInspector]
	public Transform Player;
	public GameObject P1, P2, P3, P4;
	bool start;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt ("Car1") == 1) {
			Player = P1.transform;
		} else if(PlayerPrefs.GetInt ("Car1") == 2){
			Player = P2.transform;
		}
		else if(PlayerPrefs.GetInt ("Car1") == 3){
			Player = P3.transform;
		}
		else if(PlayerPrefs.GetInt ("Car1") == 4){
			Player = P4.transform;
		}

	}
	
	// Update is called once per frame
	void Update () {
		if (start) {
			transform.LookAt (lookMe.transform.position);
		}
		// The position is copied each frame without smoothing, so the camera stays fixed above the
		// car.
		transform.position = new Vector3 (Player.transform.position.x, Player.transform.position.y+3, Player.transform.position.z);
	}

	public void ObjToLookAt(GameObject me)
	{
		start = true;
		lookMe = me;
	}


	public void StopFollow()
	{
		start = false;
	}
}
