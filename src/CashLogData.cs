/*
 * Serializable record of one cash log: UID, amount, use type, play time.
 */
using UnityEngine;


[System.Serializable]
public struct CashLogData
{
	public int cashLogUID;
	public int cashAmount;
	public UseLogType cashLog;
	public int playTime;
}
