/*
 * Runs Lua chunks in a fresh LuaEnv per test against a MyScrollView exposed as the global sv,
 * whose items show their index as text. The tests cover driving the list from script, how assigned
 * Lua values convert for each field kind, and how errors surface inside and outside pcall.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using XLua;
using Xunit;

public class XLuaTests : SceneTest, IDisposable
{
    private readonly MyScrollView view;
    private readonly LuaEnv env = new LuaEnv();

    public XLuaTests()
    {
        view = Inactive<MyScrollView>("ScrollView");
        view.viewport = Child<RectTransform>("Viewport", view.transform);
        view.viewport.sizeDelta = new Vector2(300, 400);
        view.content = Child<RectTransform>("Content", view.viewport);
        view.prefab = Child<Text>("Item", view.transform).GetComponent<RectTransform>();
        view.onItemRender.AddListener((index, item) => item.GetComponent<Text>().text = "Item " + index);
        view.gameObject.SetActive(true);
        env.Global.Set("sv", view);
    }

    /// <summary>
    /// xUnit calls Dispose after each test, which releases the environment made for that test's
    /// instance.
    /// </summary>
    public void Dispose()
    {
        env.Dispose();
    }

    [Fact]
    public void ScriptBuildsAndScrollsTheListThroughTheBinding()
    {
        env.DoString("sv.numItems = 30 sv:ResetList() sv:ScrollTo(12, 0) assert(sv.PresentIndex == 12)");
        Assert.Equal(1200, view.content.anchoredPosition.y);
        string[] texts = Enumerable.Range(0, view.content.childCount).Select(i => view.content.GetChild(i).GetComponent<Text>().text).ToArray();
        // The offset of 1200 puts item 12 at the top, and the 400 viewport fits items 12 to 15.
        Assert.Equal(new[] { "Item 12", "Item 13", "Item 14", "Item 15" }, texts.OrderBy(t => t));
    }

    [Fact]
    public void SettersAndGettersRoundTripByKind()
    {
        // Lua treats 0 as true, so loop becomes true. Nil reads back as false, the non-numeric
        // string leaves elasticity at 0, and assigning sv to viewport yields nil.
        env.DoString(@"
            sv.itemSize = {x = 120, y = 60}
            assert(sv.itemSize.x == 120 and sv.itemSize.y == 60)
            sv.motionType = 0
            assert(sv.motionType == 0)
            sv.loop = 0
            assert(sv.loop == true)
            sv.inertia = nil
            assert(sv.inertia == false)
            sv.fixedCount = 3
            sv.elasticity = 'soft'
            assert(sv.fixedCount == 3 and sv.elasticity == 0)
            sv.ParenForm = sv.content
            assert(sv.ParenForm == sv.content and sv.content ~= sv.viewport)
            sv.viewport = sv
            assert(sv.viewport == nil)");
        Assert.Equal(new Vector2(120, 60), view.itemSize);
        // Motion type value 0 is Horizontal.
        Assert.Equal(MyScrollView.MotionType.Horizontal, view.motionType);
        Assert.Same(view.content, view.ParenForm);
        Assert.Equal(3u, view.fixedCount);
    }

    [Fact]
    public void MistakesBecomeLuaErrorsThatPcallCatches()
    {
        env.DoString(@"
            local ok, message = pcall(function() return CS.UnityEngine.UI.MyScrollView() end)
            assert(not ok and message == 'UnityEngine.UI.MyScrollView does not have a constructor!')
            ok, message = pcall(sv.ResetList, 5)
            assert(not ok and message:find('^c# exception:'))
            ok, message = pcall(sv.ResetList, sv.content)
            assert(not ok and message:find('InvalidCastException'))");
        // Outside pcall, the chunk's first error comes back as a C# Exception with the same
        // prefix.
        Exception e = Assert.Throws<Exception>(() => env.DoString("sv:ScrollTo({}, 0) sv.itemSize = 3"));
        Assert.StartsWith("c# exception:", e.Message);
    }
}
