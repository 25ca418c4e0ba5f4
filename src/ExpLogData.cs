/*
 * Serializable record of one experience log: UID, amount, play time.
 */
using UnityEngine;


[System.Serializable]
public struct ExpLogData
{
	public int expLogUID;
	public int expAmount;
	public int playTime;
}
