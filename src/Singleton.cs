using System;
using System.Reflection;

/// <summary>
/// T must declare a parameterless non-public constructor. It is created by reflection on first
/// access to Instance, then Init runs once.
/// </summary>
public class Singleton<T> where T : Singleton<T>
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
                    // Another thread may have made the instance while this one waited.
                    if (instance != null)
                        return instance;

                    ConstructorInfo ctor = Array.Find(
                        typeof(T).GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic), 
                        c => c.GetParameters().Length == 0);

                    if (ctor == null)
                    {
                        // Also thrown when T has only a public parameterless constructor, because
                        // only non-public constructors are searched.
                        throw new Exception("Non-public ctor() not found!");
                    }

                    instance = ctor.Invoke(null) as T;
                    instance.Init();
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// 有待重写的初始化回调函数
    /// </summary>
    protected virtual void Init() { }

    /// <summary>
    /// object lock
    /// </summary>
    private static object syncRoot = new Object();
}
