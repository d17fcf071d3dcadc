/*
 * Scrolls a background segment by speed_BackGround units per second while the player exists,
 * rounding x to three decimals. Once the camera is more than 15 units past the segment, it jumps
 * 30 units ahead so segments repeat.
 */
using UnityEngine;

public class Move_Background : MonoBehaviour {
	
	public GameObject MainCamera;
	public float PlayerX, SegmentX, check_dist;

	public GameObject player;
	public float speed_BackGround;
	
	void Start () {
		MainCamera = GameObject.Find("Main Camera");
		player = GameObject.Find ("Player");
	}
	
	void Update () {
	}
	
	void FixedUpdate () {
		float SpeedStep = speed_BackGround * Time.fixedDeltaTime;
		
		float destination = Mathf.Round((transform.position.x + SpeedStep) * 1000) / 1000;
		
		if(player != null){
			transform.position = new Vector2(destination, transform.position.y);
		}
		PlayerX = MainCamera.transform.position.x;
		SegmentX = transform.position.x;
		check_dist = PlayerX - SegmentX;
		
		
		if(check_dist > 15)
		{
			// Example: camera x 20 and segment x 4 give a distance of 16, so the segment moves to
			// 34.
			transform.position = new Vector2(transform.position.x+30, transform.position.y);
		} 
		
	}  
}
