/*
 * Tests the level panel by building its child objects by hand, then driving it with button
 * invocations, method calls and frame steps, and checking active states, positions, star toggles,
 * recorded sound ids and callback counts. The constructor wires every panel reference and
 * activates the panel last, then runs one frame, so each test starts from the same state. Sound
 * ids reach the test through the panel's onPlaySound event, and Stars() turns the star row into a
 * string.
 */
using System.Collections.Generic;
using CustomGrid;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : SceneTest
{
    private readonly UIControllerPanel panel;
    private readonly List<int> sounds = new List<int>();
    private readonly Button restart;
    private readonly Button backHome;
    private int calls;

    public LevelTests()
    {
        panel = Inactive<UIControllerPanel>("Panel");
        Transform root = panel.transform;
        panel.Button_Back = Child<Button>("Button_Back", root);
        panel.StartPanel = Child<RectTransform>("StartPanel", root);
        panel.StartItem = Child<Toggle>("StartItem", root).gameObject;
        Child<RectTransform>("Center", panel.StartItem.transform);
        panel.StartItem.SetActive(false);
        panel.ScreenMask = Child<RectTransform>("ScreenMask", root).gameObject;
        panel.CompleteEffect = Child<RectTransform>("CompleteEffect", root).gameObject;
        panel.FailedEffect = Child<RectTransform>("FailedEffect", root).gameObject;
        panel.FailedStarPanel = Child<RectTransform>("FailedStarPanel", root).gameObject;
        // Pos0 to Pos2 sit at (0,5,0), (10,5,0) and (20,5,0); the effect test expects failed star
        // 1 at (10,5,0).
        for (int i = 0; i < 3; i++)
        {
            Child<RectTransform>("Pos" + i, panel.FailedStarPanel.transform).localPosition = new Vector3(10 * i, 5, 0);
        }
        panel.GameEndPanel = Child<RectTransform>("GameEndPanel", root).gameObject;
        Child<RectTransform>("star_one", panel.GameEndPanel.transform).gameObject.SetActive(false);
        restart = Child<Button>("btnReStart", panel.GameEndPanel.transform);
        backHome = Child<Button>("btnBackHome", panel.GameEndPanel.transform);
        panel.GameEndPanel.SetActive(false);
        // Every sound id the panel raises is appended here, so tests can assert both the order and
        // the count.
        panel.onPlaySound.AddListener(sounds.Add);
        panel.gameObject.SetActive(true);
        RunFrames(1);
    }

    /// <summary>
    /// Each star gives "1" or "0" for its toggle and a trailing "c" when its Center child is
    /// active, separated by spaces and trimmed. For example, "1 1 0c 0" means four stars where the
    /// first two are on and the third is marked current.
    /// </summary>
    private string Stars()
    {
        string states = "";
        for (int i = 0; i < panel.StartPanel.childCount; i++)
        {
            Transform star = panel.StartPanel.GetChild(i);
            states += (star.GetComponent<Toggle>().isOn ? "1" : "0") + (star.Find("Center").gameObject.activeSelf ? "c " : " ");
        }
        return states.Trim();
    }

    [Fact]
    public void LevelFlowBuildsStarsAndMarksTheCurrentOne()
    {
        panel.Button_Back.onClick.Invoke();
        panel.ScreenMask.SetActive(true);
        panel.StartLevelCount(4);
        Assert.False(panel.ScreenMask.activeSelf);
        Assert.Equal(4, panel.StartPanel.childCount);
        Assert.True(panel.StartPanel.GetChild(3).gameObject.activeSelf);
        panel.SetCurrentLevelStar(2);
        Assert.Equal("1 1 0c 0", Stars());
        // Exactly one sound, id 1, is raised across the back click, the four-star build and the
        // star update.
        Assert.Equal(new[] { 1 }, sounds);
    }

    [Fact]
    public void StarStatesWithoutStarsMakeFiveAndPastTheEndAllOn()
    {
        // With no stars built, marking star 0 produces five stars. Marking star 5, one past the
        // last, turns all five on, and asking for star 5's transform gives null.
        panel.SetCurrentLevelStar(0);
        Assert.Equal("0c 0 0 0 0", Stars());
        panel.SetCurrentLevelStar(5);
        Assert.Equal("1 1 1 1 1", Stars());
        Assert.Null(panel.GetStarTransform(5));
    }

    [Fact]
    public void FailedStarIndexZeroIsTheFirstPosition()
    {
        Assert.Equal("Pos0", panel.GetFailedStarTransform(0).name);
        Assert.Equal("Pos2", panel.GetFailedStarTransform(2).name);
        Assert.Null(panel.GetFailedStarTransform(3));
    }

    [Fact]
    public void EffectShowsForItsSecondsThenHidesAndCallsBack()
    {
        panel.PlayFailedEffect(1, 1, () => calls++);
        Assert.Equal(new Vector3(10, 5, 0), panel.FailedEffect.transform.position);
        Assert.True(panel.FailedEffect.activeSelf && panel.ScreenMask.activeSelf);
        // The one-second effect is still shown after 30 frames and gone after 61 frames in total.
        RunFrames(30);
        Assert.True(panel.FailedEffect.activeSelf);
        RunFrames(31);
        Assert.False(panel.FailedEffect.activeSelf || panel.ScreenMask.activeSelf);
        Assert.Equal(1, calls);

        panel.PlayFailedEffect(3, 1, () => calls++);
        panel.PlayCompleteEffect(panel.transform, 1, () => calls++);
        // The panel is destroyed before either timer ends, so neither callback runs and calls
        // stays 1. The sounds still show 3 for each failed effect and 2 for the complete effect.
        Object.Destroy(panel.gameObject);
        RunFrames(61);
        Assert.Equal(1, calls);
        Assert.Equal(new[] { 3, 3, 2 }, sounds);
    }

    [Fact]
    public void GameEndDropsThePanelAndTheFirstClickAloneActs()
    {
        RectTransform end = (RectTransform)panel.GameEndPanel.transform;
        // The panel starts 500 up. After one frame it sits between -5 and 0, and 61 frames later
        // it rests at -400.
        end.anchoredPosition = new Vector2(0, 500);
        panel.PlayGameEnd(() => calls++, () => calls += 10);
        RunFrames(1);
        Assert.True(panel.GameEndPanel.activeSelf && panel.ScreenMask.activeSelf);
        Assert.InRange(end.anchoredPosition.y, -5, 0);
        RunFrames(61);
        Assert.Equal(-400, end.anchoredPosition.y);
        Assert.True(end.Find("star_one").gameObject.activeSelf);

        // Only the first click acts: restart adds 1 once, and the repeated restart and the
        // back-home click (+10) add nothing.
        restart.onClick.Invoke();
        restart.onClick.Invoke();
        backHome.onClick.Invoke();
        Assert.Equal(1, calls);
        Assert.False(panel.GameEndPanel.activeSelf || panel.ScreenMask.activeSelf || end.Find("star_one").gameObject.activeSelf);
    }
}
