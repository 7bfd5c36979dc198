/*
 * A playable map; startPos is where GameManager places the characters and ball at the start of
 * each point.
 */
using UnityEngine;

public class Map : MonoBehaviour {

	public Transform startPos;
	
}
