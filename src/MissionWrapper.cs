/*
 * Holds plain mission data: a free-play flag, remaining gold, men served, satisfaction points and
 * days.
 */
using UnityEngine;

public class MissionWrapper : MonoBehaviour {
	public bool isFreePlayMode;
	public float remainingGold;
	public int servedMen;
	public float satisfactionPoints;
	public int daysTime;
}
