using UnityEngine;

/// <summary>
/// Base of the scene-wide controllers: Instance is the component of type T in the scene, looked up
/// again once the one it held has been destroyed.
/// </summary>
public class SingletonComponent<T> : MonoBehaviour where T : SingletonComponent<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<T>();
            return instance;
        }
    }
}
