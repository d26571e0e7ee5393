/*
 * Builds the UI hierarchies that SimpleVideoPlayer and VideoPlayerController receive through their
 * fields, plays the video files named on the command line and prints the player and controls after
 * each step. Add creates one named child with a RectTransform and returns the requested component,
 * so each field gets its own object. Both scenes activate the root only after every field is set,
 * run one frame, and call Play with one frame to prepare. A clip that is not prepared after that
 * ends the simple scene or is skipped by the controller scene. Step is the shared sequence every
 * scene uses: action, frames, print.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The scenes simple-video and video-controller: the players' UI built as the scripts expect.
/// </summary>
internal static partial class Program
{
    internal static T Add<T>(string name, Transform parent) where T : Component
    {
        GameObject gameObject = new GameObject(name, typeof(RectTransform));
        gameObject.transform.SetParent(parent);
        // A RectTransform is fetched rather than added, since the object already has one and Unity
        // allows a single transform per object.
        return typeof(T) == typeof(RectTransform) ? gameObject.GetComponent<T>() : gameObject.AddComponent<T>();
    }

    private static void SimpleVideoScene(string[] args)
    {
        // The root carries the AudioSource; the VideoPlayer goes on the display image's object
        // below.
        GameObject root = new GameObject("SimpleVideoPlayer", typeof(RectTransform), typeof(AudioSource));
        root.SetActive(false);
        SimpleVideoPlayer video = root.AddComponent<SimpleVideoPlayer>();
        video.BeginPos = Add<RectTransform>("BeginPos", root.transform);
        video.BeginPos.localPosition = new Vector3(100, 50, 0);
        video.displayImage = Add<RawImage>("Display", root.transform);
        video.player = video.displayImage.gameObject.AddComponent<VideoPlayer>();
        video.rectTransform = (RectTransform)video.displayImage.transform;
        // The display starts at BeginPos's local position, (100, 50, 0).
        video.rectTransform.localPosition = video.BeginPos.localPosition;
        video.rectTransform.sizeDelta = new Vector2(800, 450);
        video.videoSlider = Add<Slider>("VideoSlider", root.transform);
        video.sourceSlider = Add<Slider>("SourceSlider", root.transform);
        video.sourceSlider.value = 0.8f;
        video.playState = Add<Toggle>("PlayState", root.transform);
        video.sourceState = Add<Toggle>("SourceState", root.transform);
        video.fillState = Add<Toggle>("FillState", root.transform);
        // The Background image under FillState is fetched below, and show prints ", Background
        // hidden" when it is disabled.
        Add<Image>("Background", video.fillState.transform);
        video.Momenttime = Add<Text>("Momenttime", root.transform);
        video.Totletime = Add<Text>("Totletime", root.transform);
        // Errors the VideoPlayer reports are printed when they are raised.
        video.player.errorReceived += (source, message) => Console.WriteLine("  error: " + message);
        root.SetActive(true);
        RunFrames(1);

        Image background = video.fillState.transform.Find("Background").GetComponent<Image>();
        Action show = () => Console.WriteLine(
            "  " + video.Momenttime.text + " / " + video.Totletime.text
            + " | slider " + video.videoSlider.value.ToString("0.00") + " of " + video.videoSlider.maxValue
            + " | playState " + (video.playState.isOn ? "on" : "off") + " fillState " + (video.fillState.isOn ? "on" : "off")
            + " sourceState " + (video.sourceState.isOn ? "on" : "off")
            + " | time " + video.player.time.ToString("0.00") + " frame " + video.player.frame + " playing " + video.player.isPlaying
            + " | volume " + video.player.GetDirectAudioVolume(0) + (video.sourceSlider.gameObject.activeSelf ? " (slider shown)" : " (slider hidden)")
            + " | display " + video.rectTransform.sizeDelta + " at " + video.player.transform.localPosition
            + " texture " + video.player.targetTexture.width + "x" + video.player.targetTexture.height
            + (background.enabled ? "" : ", Background hidden"));

        // One frame after Play is all the preparation time given; isPrepared is checked right
        // after it.
        Step("Play(\"" + args[0] + "\"), 1 frame to prepare", () => video.Play(args[0]), 1, show);
        if (!video.player.isPrepared)
        {
            Console.WriteLine("the video could not be read");
            return;
        }
        Step("60 frames", null, 60, show);
        Step("playState off, 30 frames", () => video.playState.isOn = false, 30, show);
        Step("playState on, 30 frames", () => video.playState.isOn = true, 30, show);
        // Setting a Slider's value raises its onValueChanged as a user's drag would; with 0 frames
        // the state prints at once.
        Step("drag the video slider to 0.5", () => video.videoSlider.value = 0.5f, 0, show);
        Step("fillState on", () => video.fillState.isOn = true, 0, show);
        Step("fillState off", () => video.fillState.isOn = false, 0, show);
        Step("sourceState on", () => video.sourceState.isOn = true, 0, show);
        Step("sourceState off, drag the volume slider to 0.3", () =>
        {
            video.sourceState.isOn = false;
            video.sourceSlider.value = 0.3f;
        }, 0, show);
        int frames = 0;
        // Runs until the player reports isStoped, with 100000 frames (about 27.8 minutes at 60
        // fps) as a cap; frames counts how many it took.
        while (!video.isStoped && frames < 100000)
        {
            RunFrames(1);
            frames++;
        }
        Console.WriteLine("after " + frames + " more frames the video stopped at its end:");
        show();
        // After the clip has ended, these steps show how playState, Pause, Play and Stop act on a
        // finished clip.
        Step("playState on, 30 frames", () => video.playState.isOn = true, 30, show);
        Step("Pause(), 30 frames", video.Pause, 30, show);
        Step("Play(), 30 frames", () => video.Play(), 30, show);
        Step("Stop()", video.Stop, 0, show);
    }

    private static void VideoControllerScene(string[] args)
    {
        // Here the VideoPlayer sits on the root next to the controller, unlike in the simple
        // scene.
        GameObject root = new GameObject("VideoPlayerController", typeof(RectTransform), typeof(VideoPlayer));
        root.SetActive(false);
        VideoPlayerController controller = root.AddComponent<VideoPlayerController>();
        VideoPlayer player = root.GetComponent<VideoPlayer>();
        controller.rawImage = Add<RawImage>("RawImage", root.transform);
        ((RectTransform)controller.rawImage.transform).sizeDelta = new Vector2(800, 600);
        controller.playButton = Add<Button>("PlayButton", root.transform);
        controller.sourceButton = Add<Button>("SourceButton", root.transform);
        controller.sizeButtion = Add<Button>("SizeButtion", root.transform);
        controller.sourceSlider = Add<Slider>("SourceSlider", root.transform);
        controller.videoSlider = Add<Slider>("VideoSlider", root.transform);
        root.SetActive(true);
        RunFrames(1);

        Action show = () => Console.WriteLine(
            "  slider " + controller.videoSlider.value.ToString("0.00") + " of " + controller.videoSlider.maxValue
            + " | time " + player.time.ToString("0.00") + " frame " + player.frame + " playing " + player.isPlaying
            + " | volume " + player.GetDirectAudioVolume(0) + (controller.sourceSlider.gameObject.activeSelf ? " (slider shown)" : " (slider hidden)")
            + " | image " + ((RectTransform)controller.rawImage.transform).sizeDelta);

        // Each input file runs the same sequence on the same controller, one after another.
        foreach (string url in args)
        {
            Step("Play(\"" + url + "\"), 1 frame to prepare", () => controller.Play(url), 1, show);
            if (!player.isPrepared)
            {
                // A clip not prepared after one frame is skipped and the next file is tried.
                continue;
            }
            Step("30 frames", null, 30, show);
            Step("click play, 30 frames", controller.playButton.onClick.Invoke, 30, show);
            Step("click play, 30 frames", controller.playButton.onClick.Invoke, 30, show);
            Step("click source", controller.sourceButton.onClick.Invoke, 0, show);
            // Always differs from the slider's current value: 50 gives 25, anything else gives 50.
            float volume = controller.sourceSlider.value == 50 ? 25 : 50;
            Step("drag the volume slider to " + volume, () => controller.sourceSlider.value = volume, 0, show);
            Step("click source", controller.sourceButton.onClick.Invoke, 0, show);
            Step("click size", controller.sizeButtion.onClick.Invoke, 0, show);
            Step("click size", controller.sizeButtion.onClick.Invoke, 0, show);
            // 300 frames are 5 s of frame time.
            Step("frames to the end (300)", null, 300, show);
            Step("click play, 30 frames", controller.playButton.onClick.Invoke, 30, show);
        }
    }

    /// <summary>
    /// Prints the step, performs it, runs its frames and prints what the screen shows.
    /// </summary>
    internal static void Step(string title, Action action, int frames, Action show)
    {
        Console.WriteLine(title + ":");
        // action may be null for steps that only run frames; show is called without a check, so it
        // must not be null.
        action?.Invoke();
        RunFrames(frames);
        show();
    }
}
