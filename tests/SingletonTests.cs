/*
 * Checks Singleton<T> four ways. One instance is built through the non-public constructor with
 * Init run once, and two threads racing at first access still get one instance. A type with only a
 * public constructor is refused, and TempGameObject keeps the first active placed object.
 */
using System;
using System.Collections.Generic;
using System.Threading;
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

    private class Slow : Singleton<Slow>
    {
        public static readonly ManualResetEventSlim entered = new ManualResetEventSlim();
        public static readonly ManualResetEventSlim release = new ManualResetEventSlim();
        public static int made;

        /// <summary>
        /// The first thread signals entered and then blocks on release, which keeps it inside
        /// construction while the second arrives.
        /// </summary>
        private Slow()
        {
            made++;
            entered.Set();
            release.Wait();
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
    public void TwoThreadsAtFirstAccessMakeOneInstance()
    {
        Slow[] seen = new Slow[2];
        Thread first = new Thread(() => seen[0] = Slow.Instance);
        Thread second = new Thread(() => seen[1] = Slow.Instance);
        first.Start();
        Slow.entered.Wait();
        second.Start();
        // The second thread waits on the lock while the first is still in the constructor.
        while ((second.ThreadState & ThreadState.WaitSleepJoin) == 0)
        {
            Thread.Sleep(1);
        }
        Thread.Sleep(50);
        Slow.release.Set();
        first.Join();
        second.Join();
        Assert.Equal(1, Slow.made);
        Assert.Same(seen[0], seen[1]);
    }

    [Fact]
    public void PublicConstructorOnlyIsRefused()
    {
        Exception e = Assert.Throws<Exception>(() => PublicOnly.Instance);
        // The exact message is asserted, so changing the text in Singleton breaks this test.
        Assert.Equal("Non-public ctor() not found!", e.Message);
    }

    [Fact]
    public void TempGameObjectKeepsThePlacedOneAndFindsEntriesByName()
    {
        GameObject cubeParent = new GameObject("CubeParent");
        GameObject cube = new GameObject("Cube");
        cube.transform.SetParent(cubeParent.transform);
        TempGameObject placed = Inactive<TempGameObject>("Placed");
        placed.objectList = new List<GameObject> { cube };
        placed.gameObject.SetActive(true);
        TempGameObject extra = Inactive<TempGameObject>("Extra");
        extra.gameObject.SetActive(true);

        TempGameObject temp = TempGameObject.Instance;
        Assert.Same(placed, temp);
        // A destroyed Unity object converts to false, so this asserts that the extra
        // TempGameObject's object was destroyed.
        Assert.False(extra.gameObject);
        Assert.Same(temp, TempGameObject.Instance);

        Assert.Same(cube, temp.GetGameObj("Cube"));
        // A name with no entry returns null.
        Assert.Null(temp.GetGameObj("Sphere"));
    }
}
