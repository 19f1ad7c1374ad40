/*
 * Sets up a gameplay scene in Awake: it exposes itself through a static instance, shows only the
 * spawn and parking points for the saved Level, and places the saved Vehicle at that spawn point.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/*
	This script manages game play
*/

public class GamePlayManager : MonoBehaviour {
	public static GamePlayManager instance;
	public GameObject spawn_Points_Holder;
	public GameObject parking_Points_Holder;
	public Image fuelImage;
	public Transform[] vehicleList;
	[HideInInspector]
	public Transform active_Vehicle;
	public GameObject[] rainList;
	[HideInInspector]
	public GameObject rain;
	List<Transform> spawnPoints = new List<Transform>();
	List<Transform> parkingPoints = new List<Transform>();
	int levelNum;
	void Awake()
	{
		instance = this;
		levelNum = PlayerPrefs.GetInt ("Level");
		// Spawn and parking points are paired by child index, so the parking holder needs at least
		// as many children as the spawn holder.
		for (int i = 0; i < spawn_Points_Holder.transform.childCount; i++) 
		{
			spawnPoints.Add (spawn_Points_Holder.transform.GetChild(i));
			parkingPoints.Add (parking_Points_Holder.transform.GetChild(i));
			spawnPoints [i].gameObject.SetActive (false);
			parkingPoints [i].gameObject.SetActive (false);
		}
		// Level and Vehicle are 1-based: level 3 uses child index 2, and Vehicle 1 from the
		// selection screen picks vehicleList[0].
		spawnPoints [levelNum-1].gameObject.SetActive (true);
		parkingPoints [levelNum-1].gameObject.SetActive (true);
		active_Vehicle = vehicleList [PlayerPrefs.GetInt ("Vehicle") - 1];
		active_Vehicle.gameObject.SetActive (true);
		active_Vehicle.position = spawnPoints [levelNum - 1].transform.position;
		active_Vehicle.rotation = spawnPoints [levelNum - 1].transform.rotation;
	}
}
