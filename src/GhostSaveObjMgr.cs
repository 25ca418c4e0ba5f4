using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Ghost data of a race (recorded rider positions), owned by DownHillRider and cleared before the
/// race is left.
/// </summary>
public class GhostSaveObjMgr
{
    private readonly List<Vector3> ghostData = new List<Vector3>();

    public void ClearGhostData()
    {
        ghostData.Clear();
    }
}
