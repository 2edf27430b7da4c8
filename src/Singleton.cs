using UnityEngine;

/// <summary>
/// Gives the one T of the current scene; it is looked up each time, so no object of an earlier
/// scene is kept.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance
    {
        get
        {
            return FindObjectOfType<T>();
        }
    }
}
