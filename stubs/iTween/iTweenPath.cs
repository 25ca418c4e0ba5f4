// Stand-in for iTween's iTweenPath (outside library): a named list of path nodes, registered in the static paths dictionary.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    /// <summary>Registered paths by name (lookups use the lower-case name, as iTween does).</summary>
    public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    public string pathName = "";

    public List<Vector3> nodes = new List<Vector3>();

    /// <summary>The nodes of the registered path with this name, or null if there is none.</summary>
    public static Vector3[] GetPath(string requestedName)
    {
        iTweenPath path;
        if (paths.TryGetValue(requestedName.ToLower(), out path))
        {
            return path.nodes.ToArray();
        }
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
