using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on an empty scene and runs its frames.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1f / 60;

    protected SceneTest()
    {
        Host.Clear();
    }

    protected static void RunFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame(Frame);
        }
    }

    /// <summary>
    /// An inactive object with one component, for its inspector fields to be set before SetActive.
    /// </summary>
    protected static T Inactive<T>(string name) where T : Component
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.SetActive(false);
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// A child object with a RectTransform and, unless T is that, a T added.
    /// </summary>
    protected static T Child<T>(string name, Transform parent) where T : Component
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.SetParent(parent);
        return typeof(T) == typeof(RectTransform) ? gameObject.GetComponent<T>() : gameObject.AddComponent<T>();
    }
}
