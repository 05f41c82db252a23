/*
 * Forwards a head hit to the assigned enemy's WaypointAgent or WaypointBear head_shot handler.
 */
using UnityEngine;
using com.dev.util.lib.Pathfinding;

public class HeadControl : MonoBehaviour {
	public GameObject enemy;
	public void headshot(){
			enemy.GetComponent<WaypointAgent>().head_shot();
	}
	public void headshotgau(){
		enemy.GetComponent<WaypointBear>().head_shot();
	}
}
