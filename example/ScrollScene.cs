/*
 * Builds a MyScrollView with a 300 × 400 viewport and a Text item prefab, hands it to a Lua script
 * as the global sv, then prints the visible items after the script, after a simulated drag and
 * after the view comes to rest. onItemRender records which index each reused item object last
 * showed, and show uses that map to list the active items in index order. Settle runs frames until
 * the content stops moving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XLua;

/// <summary>
/// The scene scroll: a MyScrollView that a Lua script drives through its binding.
/// </summary>
internal static partial class Program
{
    private static void ScrollScene(string[] args)
    {
        GameObject root = new GameObject("ScrollView", typeof(RectTransform));
        root.SetActive(false);
        MyScrollView view = root.AddComponent<MyScrollView>();
        view.viewport = Add<RectTransform>("Viewport", root.transform);
        view.viewport.sizeDelta = new Vector2(300, 400);
        view.content = Add<RectTransform>("Content", view.viewport);
        Text prefab = Add<Text>("Item", root.transform);
        // The prefab stays inactive and outside content, so show never lists it; the view
        // activates each copy it places.
        prefab.gameObject.SetActive(false);
        view.prefab = (RectTransform)prefab.transform;
        Dictionary<Transform, int> indices = new Dictionary<Transform, int>();
        // Item objects are reused for other indices, so every render overwrites the entry and the
        // map holds each item's current index.
        view.onItemRender.AddListener((index, item) =>
        {
            indices[item] = index;
            item.GetComponent<Text>().text = "Item " + index;
        });
        root.SetActive(true);

        Action show = () =>
        {
            Console.WriteLine("  PresentIndex " + view.PresentIndex + ", normalizedPosition " + view.normalizedPosition
                + ", content at " + view.content.anchoredPosition);
            foreach (RectTransform item in Enumerable.Range(0, view.content.childCount).Select(i => (RectTransform)view.content.GetChild(i))
                .Where(t => t.gameObject.activeSelf).OrderBy(t => indices[t]))
            {
                Console.WriteLine("    [" + indices[item] + "] \"" + item.GetComponent<Text>().text + "\" at " + item.anchoredPosition);
            }
        };

        using (LuaEnv env = new LuaEnv())
        {
            env.Global.Set("sv", view);
            Console.WriteLine("running " + args[0] + ":");
            // args[0] is present because Main rejects scroll without an input file.
            env.DoString(File.ReadAllText(args[0]));
            Settle();
            Console.WriteLine("after the script, movement settled:");
            show();

            IDragHandler drag = view;
            // Along takes the y of this delta for a vertical view, so each OnDrag adds 40 to the
            // offset; with a 1/60 s frame it also sets speed to 40 × 60 = 2400 units per second,
            // which inertia carries on after OnEndDrag.
            PointerEventData data = new PointerEventData { delta = new Vector2(0, 40) };
            ((IBeginDragHandler)view).OnBeginDrag(data);
            // A frame runs before each OnDrag so Time.deltaTime is positive there; LateUpdate
            // moves nothing while dragging is set.
            for (int i = 0; i < 4; i++)
            {
                RunFrames(1);
                drag.OnDrag(data);
            }
            ((IEndDragHandler)view).OnEndDrag(data);
            Console.WriteLine("dragged up 4 x 40:");
            show();
            Settle();
            Console.WriteLine("movement settled:");
            show();
        }
    }

    /// <summary>
    /// Runs frames until the content has not moved for 3 frames.
    /// </summary>
    private static void Settle()
    {
        // Takes the first MyScrollView found; ScrollScene creates only one.
        MyScrollView view = UnityEngine.Object.FindObjectsOfType<MyScrollView>()[0];
        int still = 0;
        for (int frame = 0; frame < 6000 && still < 3; frame++)
        {
            Vector2 before = view.content.anchoredPosition;
            RunFrames(1);
            // Exact Vector2 equality: any change resets the count, and 6000 frames (100 s) caps a
            // view that never settles.
            still = before.Equals(view.content.anchoredPosition) ? still + 1 : 0;
        }
    }
}
