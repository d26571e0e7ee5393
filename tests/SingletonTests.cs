using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SingletonTests : SceneTest
{
    private class Counter : Singleton<Counter>
    {
        public int inits;

        private Counter()
        {
        }

        protected override void Init()
        {
            inits++;
        }
    }

    private class PublicOnly : Singleton<PublicOnly>
    {
        public PublicOnly()
        {
        }
    }

    [Fact]
    public void InstanceIsMadeOnceThroughTheNonPublicConstructor()
    {
        Counter first = Counter.Instance;
        Assert.Same(first, Counter.Instance);
        Assert.Equal(1, first.inits);
    }

    [Fact]
    public void PublicConstructorOnlyIsRefused()
    {
        Exception e = Assert.Throws<Exception>(() => PublicOnly.Instance);
        Assert.Equal("Non-public ctor() not found!", e.Message);
    }

    [Fact]
    public void TempGameObjectReplacesThePlacedOneAndFindsEntriesByName()
    {
        GameObject cubeParent = new GameObject("CubeParent");
        GameObject cube = new GameObject("Cube");
        cube.transform.SetParent(cubeParent.transform);
        TempGameObject placed = Inactive<TempGameObject>("Placed");
        placed.gameObject.SetActive(true);

        TempGameObject temp = TempGameObject.Instance;
        Assert.False(placed.gameObject);
        Assert.Equal("TempGameObject", temp.gameObject.name);
        Assert.Same(temp, TempGameObject.Instance);

        temp.objectList = new List<GameObject> { cube };
        Assert.Same(cube, temp.GetGameObj("Cube"));
        Assert.Null(temp.GetGameObj("Sphere"));
    }
}
