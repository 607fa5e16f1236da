// Stand-in for iTween's iTweenPath: a named list of path nodes placed in the scene; not the library's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    // The nodes of the scene's path of that name, or null when there is none.
    public static Vector3[] GetPath(string requestedName)
    {
        foreach (GameObject obj in Host.SceneObjects)
        {
            foreach (iTweenPath path in obj.GetComponents<iTweenPath>())
            {
                if (string.Equals(path.pathName, requestedName, StringComparison.OrdinalIgnoreCase))
                {
                    return path.nodes.ToArray();
                }
            }
        }
        Debug.Log("No path with that name exists: " + requestedName);
        return null;
    }
}
