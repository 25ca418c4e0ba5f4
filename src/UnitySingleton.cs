using UnityEngine;

/// <summary>
/// Base of a scene singleton component. Instance is the live component of type T: the one
/// already found, else the first in the open scenes, else a new GameObject carrying it.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
