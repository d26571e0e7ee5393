using UnityEngine;

/// <summary>
/// First access keeps the first T found in the scene, with its inspector values, and destroys the
/// objects of the others. With none, it creates a T on a new GameObject named after T. The instance
/// survives scene loads.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// 单例实例
    /// </summary>
    private static volatile T instance;

    /// <summary>
    /// 单例实例属性
    /// </summary>
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    // Checked again inside the lock because another thread may have created the
                    // instance while this one waited.
                    if (instance == null)
                    {
                        T[] objs = FindObjectsOfType<T>();
                        if (objs != null)
                        {
                            for (int i = 1; i < objs.Length; i++)
                            {
                                Destroy(objs[i].gameObject);
                            }
                        }
                        if (objs != null && objs.Length > 0)
                        {
                            instance = objs[0];
                        }
                        else
                        {
                            GameObject obj = new GameObject { name = typeof(T).Name };
                            instance = obj.AddComponent<T>();
                        }
                        DontDestroyOnLoad(instance.gameObject);
                    }
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// object lock
    /// </summary>
    private static object syncRoot = new Object();
}
