/*
 * An empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class IndiaAdventureTimeTruckLittle : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
