using UnityEngine;

/// <summary>
/// First access destroys every existing T in the scene, including editor-placed ones and their
/// inspector values. It then creates a fresh T on a new GameObject named after T that survives
/// scene loads.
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
                            for (int i = 0; i < objs.Length; i++)
                            {
                                Destroy(objs[i].gameObject);
                            }
                        }
                        GameObject obj = new GameObject { name = typeof(T).Name };
                        instance = obj.AddComponent<T>();
                        DontDestroyOnLoad(obj);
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
