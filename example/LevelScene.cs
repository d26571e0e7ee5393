/*
 * Builds a level-screen UIControllerPanel from code, drives it through a fixed sequence of calls
 * and clicks, and prints what each step leaves on screen. Optional arguments give the star count,
 * the current star and the failed-star index. The hierarchy is assembled under an inactive root so
 * the panel's fields are set before it starts, and one frame is run. Every later step goes through
 * Step: an action, a number of 1/60 s frames, then one of the show lambdas that read toggles,
 * active flags and positions back from the objects. Shown and Where format single objects for
 * those printouts.
 */
using System;
using System.Linq;
using CustomGrid;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene level: the level-screen panel with its stars, effects and game-end panel.
/// </summary>
internal static partial class Program
{
    private static void LevelScene(string[] args)
    {
        // Each argument goes through int.Parse, so a non-numeric one throws; missing ones fall
        // back to 5 stars, current star 2 and failed index 1.
        int stars = args.Length > 0 ? int.Parse(args[0]) : 5;
        int current = args.Length > 1 ? int.Parse(args[1]) : 2;
        int failedIndex = args.Length > 2 ? int.Parse(args[2]) : 1;

        GameObject root = new GameObject("UIControllerPanel", typeof(RectTransform));
        // Kept inactive while the panel and its children are added, so Unity defers the panel's
        // Awake and OnEnable until every field below is assigned and the root is activated.
        root.SetActive(false);
        UIControllerPanel panel = root.AddComponent<UIControllerPanel>();
        panel.Button_Back = Add<Button>("Button_Back", root.transform);
        panel.StartPanel = Add<RectTransform>("StartPanel", root.transform);
        panel.StartPanel.localPosition = new Vector3(0, 400, 0);
        panel.StartItem = Add<Toggle>("StartItem", root.transform).gameObject;
        Add<RectTransform>("Center", panel.StartItem.transform);
        // StartItem, with its Center child, stays inactive; showStars later expects each child of
        // StartPanel to carry the same Toggle and Center child.
        panel.StartItem.SetActive(false);
        panel.ScreenMask = Add<RectTransform>("ScreenMask", root.transform).gameObject;
        panel.CompleteEffect = Add<RectTransform>("CompleteEffect", root.transform).gameObject;
        panel.CompleteEffect.SetActive(false);
        panel.FailedEffect = Add<RectTransform>("FailedEffect", root.transform).gameObject;
        panel.FailedEffect.SetActive(false);
        panel.FailedStarPanel = Add<RectTransform>("FailedStarPanel", root.transform).gameObject;
        panel.FailedStarPanel.transform.localPosition = new Vector3(0, 300, 0);
        for (int i = 0; i < stars; i++)
        {
            // One FailedPos child per star, 100 units apart starting at x -200: with 5 stars they
            // sit at -200, -100, 0, 100 and 200.
            Add<RectTransform>("FailedPos" + i, panel.FailedStarPanel.transform).localPosition = new Vector3(-200 + 100 * i, 0, 0);
        }
        panel.GameEndPanel = Add<RectTransform>("GameEndPanel", root.transform).gameObject;
        ((RectTransform)panel.GameEndPanel.transform).anchoredPosition = new Vector2(0, 600);
        // These child names must match the Find calls that fetch star_one, btnReStart and
        // btnBackHome after the first frame.
        Add<RectTransform>("star_one", panel.GameEndPanel.transform).gameObject.SetActive(false);
        Add<Button>("btnReStart", panel.GameEndPanel.transform);
        Add<Button>("btnBackHome", panel.GameEndPanel.transform);
        panel.GameEndPanel.SetActive(false);
        // Each sound id the panel raises through onPlaySound is printed when it is raised.
        panel.onPlaySound.AddListener(id => Console.WriteLine("  sound " + id));
        root.SetActive(true);
        // One frame after activation lets the panel's start-up and first-frame code run before any
        // step.
        RunFrames(1);

        // Looked up once by name; Transform.Find searches direct children and finds the inactive
        // star_one too.
        GameObject starOne = panel.GameEndPanel.transform.Find("star_one").gameObject;
        Button restart = panel.GameEndPanel.transform.Find("btnReStart").GetComponent<Button>();
        Button backHome = panel.GameEndPanel.transform.Find("btnBackHome").GetComponent<Button>();
        // Prints one entry per StartPanel child: on or off from its Toggle, plus +Center when its
        // Center child is active.
        Action showStars = () => Console.WriteLine("  stars: " + string.Join(" ", Enumerable.Range(0, panel.StartPanel.childCount)
            .Select(i => panel.StartPanel.GetChild(i)).Select(t => (t.GetComponent<Toggle>().isOn ? "on" : "off")
            + (t.Find("Center").gameObject.activeSelf ? "+Center" : ""))));
        Action showEffects = () => Console.WriteLine("  complete effect " + Shown(panel.CompleteEffect)
            + ", failed effect " + Shown(panel.FailedEffect) + ", mask " + Shown(panel.ScreenMask));
        Action showEnd = () => Console.WriteLine("  game-end panel " + Shown(panel.GameEndPanel) + " y "
            + ((RectTransform)panel.GameEndPanel.transform).anchoredPosition.y.ToString("0.0")
            + ", star_one " + Shown(starOne) + ", mask " + Shown(panel.ScreenMask));
        Action done = () => Console.WriteLine("  callback runs");

        // Step calls show without a null check, so an empty lambda is passed where nothing needs
        // printing.
        Step("click Button_Back", panel.Button_Back.onClick.Invoke, 0, () => { });
        Step("StartLevelCount(" + stars + ")", () => panel.StartLevelCount(stars), 0, showStars);
        Step("SetCurrentLevelStar(" + current + ")", () => panel.SetCurrentLevelStar(current), 0, showStars);
        Step("positions", null, 0, () =>
        {
            // Index stars is one past the last FailedPos child, which run from 0 to stars - 1;
            // Where prints null when a call returns no transform.
            Console.WriteLine("  GetStarTransform(0): " + Where(panel.GetStarTransform(0)) + ", GetStarTransform(" + stars + "): " + Where(panel.GetStarTransform(stars)));
            Console.WriteLine("  GetFailedStarTransform(" + failedIndex + "): " + Where(panel.GetFailedStarTransform(failedIndex))
                + ", GetFailedStarTransform(" + stars + "): " + Where(panel.GetFailedStarTransform(stars)));
        });
        // Keeps the star index inside StartPanel's children: current 2 with 5 children gives 2,
        // current 7 gives 4.
        int effectStar = Math.Min(current, panel.StartPanel.childCount - 1);
        Step("PlayCompleteEffect(star " + effectStar + ", 1 s)", () => panel.PlayCompleteEffect(panel.GetStarTransform(effectStar), 1, done), 0, showEffects);
        // 61 frames of 1/60 s make about 1.017 s, just longer than the 1 s passed to the effect.
        Step("61 frames", null, 61, showEffects);
        Step("PlayFailedEffect(" + failedIndex + ", 1 s)", () => panel.PlayFailedEffect(failedIndex, 1, done), 0, showEffects);
        Step("61 frames", null, 61, showEffects);
        // The same 1 s run with an index that has no FailedPos child.
        Step("PlayFailedEffect(" + stars + ", 1 s), no such position", () => panel.PlayFailedEffect(stars, 1, done), 61, showEffects);
        // The two callbacks print which button's handler ran; the loop below then samples the
        // panel every 10 frames, 61 frames in all counting this step's one.
        Step("PlayGameEnd, 1 frame", () => panel.PlayGameEnd(() => Console.WriteLine("  reStart runs"), () => Console.WriteLine("  backHome runs")), 1, showEnd);
        for (int i = 0; i < 6; i++)
        {
            Step("10 frames", null, 10, showEnd);
        }
        Step("click btnReStart", restart.onClick.Invoke, 0, showEnd);
        // A second click shows whether the restart handler runs again.
        Step("click btnReStart again", restart.onClick.Invoke, 0, showEnd);
        Step("click btnBackHome", backHome.onClick.Invoke, 0, showEnd);

        // The Test methods are called directly, as an inspector button would; 121 frames (about
        // 2.017 s) and 61 frames cover the 2 s and 1 s named in the titles.
        Step("inspector button TestInitLeveStar", panel.TestInitLeveStar, 0, showStars);
        Step("inspector button TestCompleteEffect, 2 s", panel.TestCompleteEffect, 121, showEffects);
        Step("inspector button TestFaildEffect, 2 s", panel.TestFaildEffect, 121, showEffects);
        Step("inspector button TestPlayGameEnd, 1 s", panel.TestPlayGameEnd, 61, showEnd);
        Step("click btnBackHome", backHome.onClick.Invoke, 0, showEnd);
    }

    /// <summary>
    /// activeSelf reads the object's own flag, not whether its parents are active; the position
    /// printed is in world space.
    /// </summary>
    private static string Shown(GameObject gameObject)
    {
        return gameObject.activeSelf ? "shown at " + gameObject.transform.position : "hidden";
    }

    private static string Where(Transform transform)
    {
        // Prints null rather than dereferencing when a lookup returns no transform.
        return transform == null ? "null" : transform.name + " at " + transform.position;
    }
}
