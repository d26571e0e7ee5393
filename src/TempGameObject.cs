/*
 * Singleton that returns the first object in its inspector list whose name matches exactly, or
 * null. Each lookup also searches the scene for an object named "CubeParent" and throws if none is
 * active.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 临时存储Unity编辑器中设置好的物体
/// </summary>
public class TempGameObject : SingletonMonoBehaviour<TempGameObject>
{
    public List<GameObject> objectList;

    Transform cubeParent;

    public GameObject GetGameObj(string name)
    {
        cubeParent = GameObject.Find("CubeParent").transform;
        for (int i = 0; i < objectList.Count; i++)
        {
            GameObject o = objectList[i];
            if (o.name == name)
            return o;
        }
        return null;
    }
}
