/*
 * Builds a 300x400 viewport over a 20-item list and checks MyScrollView's layout, scrolling,
 * snapping, looping, scaling, scrollbar and normalized positions. Every render is recorded by
 * index through onItemRender, and Shown reduces that record to the indices on screen. Drag sends
 * begin, drag and end events with one frame between them, and RunFrames then drives the motion
 * after release.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MyScrollViewTests : SceneTest
{
    private readonly MyScrollView view;
    private readonly Dictionary<int, Transform> rendered = new Dictionary<int, Transform>();

    public MyScrollViewTests()
    {
        view = Inactive<MyScrollView>("ScrollView");
        view.viewport = Child<RectTransform>("Viewport", view.transform);
        view.viewport.sizeDelta = new Vector2(300, 400);
        view.content = Child<RectTransform>("Content", view.viewport);
        view.prefab = Child<RectTransform>("Item", view.transform);
        view.prefab.gameObject.SetActive(false);
        view.onItemRender.AddListener((index, item) => rendered[index] = item);
        view.gameObject.SetActive(true);
        view.numItems = 20;
    }

    private float Offset
    {
        get { return view.content.anchoredPosition.y; }
    }

    private int[] Shown()
    {
        // Pooled objects are rendered again for new indices, so for each active transform under
        // content only the last index it was rendered for counts.
        return rendered.Where(p => p.Value.gameObject.activeSelf && p.Value.parent == view.content)
            .GroupBy(p => p.Value).Select(g => g.Last().Key).OrderBy(i => i).ToArray();
    }

    private void Drag(float y)
    {
        PointerEventData data = new PointerEventData { delta = new Vector2(0, y) };
        ((IBeginDragHandler)view).OnBeginDrag(data);
        Host.RunFrame(Frame);
        ((IDragHandler)view).OnDrag(data);
        ((IEndDragHandler)view).OnEndDrag(data);
    }

    [Fact]
    public void LayoutPlacesLinesOfFixedCountAndReusesObjects()
    {
        view.fixedCount = 3;
        view.margin = new RectOffset { left = 5, top = 10 };
        view.space = new Vector2(0, 20);
        view.ResetList();
        // Width is 300 plus the left margin of 5. Twenty items at 3 per line make 7 lines, so
        // height is top 10, then 7 lines of 100, then 6 gaps of 20.
        Assert.Equal(new Vector2(305, 10 + 7 * 100 + 6 * 20), view.content.sizeDelta);
        Assert.Equal(Enumerable.Range(0, 12).ToArray(), Shown());
        Assert.Equal(new Vector2(205, -130), ((RectTransform)rendered[5]).anchoredPosition);

        view.verticalNormalizedPosition = 0;
        Assert.Equal(new[] { 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19 }, Shown());
        // Only 11 items show at the end, because 18 and 19 share the last line, yet 12 children
        // remain, so the spare object is kept.
        Assert.Equal(12, view.content.childCount);
    }

    [Fact]
    public void PresentIndexAndScrollToAtBeginAndCenter()
    {
        view.ResetList();
        view.ScrollTo(6, 0);
        Assert.Equal(600, Offset);
        Assert.Equal(6, view.PresentIndex);
        view.ScrollTo(19, 0);
        // Index 19 alone would give 1900, but the offset stops at 1600, which is the 2000 content
        // minus the 400 viewport.
        Assert.Equal(1600, Offset);

        view.attachSnap = MyScrollView.AttachSnap.Center;
        view.ScrollTo(6, 0.5f);
        RunFrames(15);
        // Halfway through the 0.5 s move from 1600 to the centered target 450, the offset is (1600
        // + 450) / 2 = 1025.
        Assert.Equal(1025, Offset, 0);
        RunFrames(16);
        // Item 6's middle is at 650, and subtracting half the viewport, 200, gives 450.
        Assert.Equal(450, Offset);
        Assert.Equal(6, view.PresentIndex);
        view.BackTop();
        Assert.Equal(0, Offset);
    }

    [Fact]
    public void ClampedStopsAtTheEndsAndElasticReturns()
    {
        view.ResetList();
        view.movementType = MyScrollView.MovementType.Clamped;
        Drag(-80);
        Assert.Equal(0, Offset);

        view.movementType = MyScrollView.MovementType.Elastic;
        Drag(-80);
        Assert.Equal(-80, Offset);
        RunFrames(3);
        // Three frames after release the content is still above the top, so the elastic return is
        // gradual.
        Assert.True(Offset < 0);
        RunFrames(60);
        Assert.Equal(0, Offset);
    }

    [Fact]
    public void InertiaCarriesAndDecaysOnlyWhenOn()
    {
        view.ResetList();
        view.velocity = new Vector2(0, 600);
        RunFrames(30);
        float half = Offset;
        Assert.InRange(half, 100, 300);
        RunFrames(600);
        Assert.Equal(0, view.velocity.y);
        Assert.InRange(Offset, half + 1, 600);

        view.inertia = false;
        view.velocity = new Vector2(0, 600);
        RunFrames(2);
        Assert.Equal(0, view.velocity.y);
    }

    [Fact]
    public void LoopWrapsIndicesPositionsAndPresentIndex()
    {
        view.loop = true;
        view.ResetList();
        Drag(-150);
        // In loop mode, 150 above the top wraps to 2000 - 150 = 1850, so items 18 and 19 show
        // above 0, 1 and 2.
        Assert.Equal(1850, Offset);
        Assert.Equal(new[] { 0, 1, 2, 18, 19 }, Shown());
        Assert.Equal(18, view.PresentIndex);
        view.StopMovement();
        view.ScrollTo(23, 0);
        // Index 23 wraps to 23 mod 20 = 3, which gives 300.
        Assert.Equal(300, Offset);
    }

    [Fact]
    public void AutoAttachSnapsToPresentIndexAtRest()
    {
        view.autoAttach = true;
        view.inertia = false;
        view.ResetList();
        Drag(140);
        RunFrames(30);
        // With inertia off, the drag rests at 140, and the view settles on item 1 at 100.
        Assert.Equal(100, Offset);
        Assert.Equal(1, view.PresentIndex);
    }

    [Fact]
    public void ScaleCurveShrinksItemsAwayFromTheMiddle()
    {
        view.scaleCurve = true;
        view.scaleAnimation = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0.5f));
        view.ResetList();
        // Scale runs down the curve by distance from the viewport middle (200) over half its
        // height. Item 0's center at 50 is 0.75 of the way, which gives 0.625, and item 1's center
        // at 150 is 0.25 of the way, which gives 0.875.
        Assert.Equal(0.625f, rendered[0].localScale.x);
        Assert.Equal(0.875f, rendered[1].localScale.y);
        view.ScrollTo(1, 0);
        Assert.Equal(0.875f, rendered[2].localScale.x);
    }

    [Fact]
    public void ScrollbarShowsPositionAndHidesWithTheViewportGivenBack()
    {
        Scrollbar bar = Child<Scrollbar>("Bar", view.transform);
        ((RectTransform)bar.transform).sizeDelta = new Vector2(20, 400);
        view.verticalScrollbar = bar;
        view.verticalScrollbarSpacing = 5;
        view.verticalScrollbarVisibility = MyScrollView.ScrollbarVisibility.AutoHideAndExpandViewport;
        view.ResetList();
        Assert.True(bar.gameObject.activeSelf);
        // The viewport width is 300 minus the 20-wide bar and 5 spacing. Bar size 0.2 is 400/2000,
        // and value 1 means the top.
        Assert.Equal(275, view.viewport.sizeDelta.x);
        Assert.Equal(0.2f, bar.size);
        Assert.Equal(1, bar.value);

        bar.value = 0.25f;
        // (1 - 0.25) * 1600 = 1200.
        Assert.Equal(1200, Offset);
        view.numItems = 3;
        view.RefreshList();
        // Three items span 300 and fit the viewport, so auto-hide removes the bar and gives its
        // width back.
        Assert.False(bar.gameObject.activeSelf);
        Assert.Equal(300, view.viewport.sizeDelta.x);
        Assert.Equal(0, Offset);

        view.verticalScrollbarVisibility = MyScrollView.ScrollbarVisibility.Permanent;
        view.RefreshList();
        Assert.True(bar.gameObject.activeSelf);
    }

    [Fact]
    public void NormalizedPositionsFollowTheMotion()
    {
        List<Vector2> changes = new List<Vector2>();
        view.onValueChanged.AddListener(changes.Add);
        view.ResetList();
        view.normalizedPosition = new Vector2(0.3f, 0.5f);
        Assert.Equal(800, Offset);
        // Vertical motion uses only y, so (1 - 0.5) * 1600 = 800, and the event reports x as 0.
        Assert.Equal(new Vector2(0, 0.5f), changes.Last());

        view.motionType = MyScrollView.MotionType.Horizontal;
        view.viewport.sizeDelta = new Vector2(400, 300);
        view.ResetList();
        view.horizontalNormalizedPosition = 0.25f;
        // Laid out horizontally, the content spans 2000 in a 400 viewport, so 0.25 of the 1600
        // range shifts it left by 400.
        Assert.Equal(-400, view.content.anchoredPosition.x);
        Assert.Equal(new Vector2(0.25f, 1), view.normalizedPosition);
        Assert.Equal(new Vector2(400, 0), ((RectTransform)rendered[4]).anchoredPosition);
    }
}
