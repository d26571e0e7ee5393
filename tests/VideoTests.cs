/*
 * Tests two video front ends against a generated Y4M clip. SimpleVideoPlayerTests wires
 * SimpleVideoPlayer's toggles, sliders and texts, then checks length text, playback tracking,
 * stopping at the end, seeking, fill mode and volume. VideoPlayerControllerTests checks
 * VideoPlayerController's prepare-then-play flow, the pause at the end, button handling after
 * repeated Play calls, and error logging for a missing file.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class SimpleVideoPlayerTests : SceneTest
{
    private readonly SimpleVideoPlayer video;
    private readonly Image background;

    public SimpleVideoPlayerTests()
    {
        video = Inactive<SimpleVideoPlayer>("Video");
        Transform root = video.transform;
        video.BeginPos = Child<RectTransform>("BeginPos", root);
        video.BeginPos.localPosition = new Vector3(100, 50, 0);
        video.displayImage = Child<RawImage>("Display", root);
        // The player shares the display image's object, so fill mode moves and resizes that
        // transform.
        video.player = video.displayImage.gameObject.AddComponent<VideoPlayer>();
        video.rectTransform = (RectTransform)video.displayImage.transform;
        video.rectTransform.sizeDelta = new Vector2(800, 450);
        video.videoSlider = Child<Slider>("VideoSlider", root);
        video.sourceSlider = Child<Slider>("SourceSlider", root);
        video.playState = Child<Toggle>("PlayState", root);
        video.sourceState = Child<Toggle>("SourceState", root);
        video.fillState = Child<Toggle>("FillState", root);
        // The background sits under the fill toggle, and the fill test expects it disabled while
        // filling.
        background = Child<Image>("Background", video.fillState.transform);
        video.Momenttime = Child<Text>("Momenttime", root);
        video.Totletime = Child<Text>("Totletime", root);
        video.gameObject.SetActive(true);
        RunFrames(1);
    }

    /// <summary>
    /// A 2x2 YUV4MPEG2 file of 25 frames at 10 fps: 2.5 seconds.
    /// </summary>
    internal static string WriteY4m()
    {
        // Each call rewrites the same temp file.
        string path = Path.Combine(Path.GetTempPath(), "games-test-clip.y4m");
        using (StreamWriter writer = new StreamWriter(path))
        {
            writer.Write("YUV4MPEG2 W2 H2 F10:1 C420jpeg\n");
            for (int i = 0; i < 25; i++)
            {
                // Each frame is its header plus 6 bytes, which is a 2x2 4:2:0 picture of 4 luma
                // and 2 chroma samples.
                writer.Write("FRAME\n123456");
            }
        }
        return path;
    }

    [Fact]
    public void PlayingAFileShowsItsLengthAndFollowsPlayback()
    {
        video.Play(WriteY4m());
        RunFrames(1);
        // The 2.5 s clip shows as 00:00:02 and gives a slider maximum of 2, so its length is cut
        // to whole seconds.
        Assert.Equal("00:00:02", video.Totletime.text);
        Assert.Equal(2, video.videoSlider.maxValue);
        RunFrames(90);
        Assert.True(video.player.isPlaying);
        // After 1.5 s the clip is on frame 15 at 10 fps, and the text truncates to 00:00:01.
        Assert.Equal("00:00:01", video.Momenttime.text);
        Assert.Equal(1.5f, video.videoSlider.value, 2);
        Assert.Equal(1.5, video.player.time, 2);
        Assert.Equal(15, video.player.frame);

        video.playState.isOn = false;
        RunFrames(30);
        Assert.False(video.player.isPlaying);
        Assert.Equal(1.5f, video.videoSlider.value, 2);
    }

    [Fact]
    public void EndStopsThenPlayStateRestartsFromTheStart()
    {
        video.Play(WriteY4m());
        // 200 frames is over 3 s, which runs past the 2.5 s clip.
        RunFrames(200);
        Assert.True(video.isStoped);
        Assert.False(video.player.isPlaying);
        Assert.False(video.playState.isOn);
        Assert.Equal(0, video.videoSlider.value);

        video.playState.isOn = true;
        RunFrames(30);
        Assert.True(video.player.isPlaying);
        // Playback restarts from 0, so 30 frames later it is at 0.5 s.
        Assert.Equal(0.5f, video.videoSlider.value, 2);
    }

    [Fact]
    public void MovingTheSliderSeeks()
    {
        video.Play(WriteY4m());
        RunFrames(1);
        video.playState.isOn = false;
        // Moving the slider seeks. At 1.25 s the clip is at frame 12.5, which is cut down to 12.
        video.videoSlider.value = 1.25f;
        Assert.Equal(1.25, video.player.time, 3);
        Assert.Equal(12, video.player.frame);
        Assert.Equal("00:00:01", video.Momenttime.text);
    }

    [Fact]
    public void FillUsesTheScreenAndBackRestoresTheWindow()
    {
        video.fillState.isOn = true;
        // Fill mode puts the player at the origin at 1920x1080. Turning it off restores BeginPos's
        // position and the 800x450 window.
        Assert.Equal(new Vector3(0, 0, 0), video.player.transform.localPosition);
        Assert.Equal(1920, video.player.targetTexture.width);
        Assert.Equal(1080, video.rectTransform.sizeDelta.y);
        Assert.False(background.enabled);

        video.fillState.isOn = false;
        Assert.Equal(new Vector3(100, 50, 0), video.player.transform.localPosition);
        Assert.Equal(800, video.player.targetTexture.width);
        Assert.Equal(new Vector2(800, 450), video.rectTransform.sizeDelta);
        Assert.True(background.enabled);
    }

    [Fact]
    public void SourceStateShowsTheVolumeSliderThatSetsTrackZero()
    {
        video.sourceState.isOn = true;
        // The toggle is inverted: on hides the volume slider and off shows it.
        Assert.False(video.sourceSlider.gameObject.activeSelf);
        video.sourceState.isOn = false;
        Assert.True(video.sourceSlider.gameObject.activeSelf);
        video.sourceSlider.value = 0.3f;
        Assert.Equal(0.3f, video.player.GetDirectAudioVolume(0));
    }

    [Fact]
    public void ClipOfADayOrMoreShowsTotalHours()
    {
        video.Play(new VideoClip { frameCount = 900000, frameRate = 10 });
        RunFrames(1);
        // 900000 frames at 10 fps is 90000 s, or 25 hours, and the hours field does not wrap at
        // 24.
        Assert.Equal("25:00:00", video.Totletime.text);
    }
}

public class VideoPlayerControllerTests : SceneTest
{
    private readonly VideoPlayerController controller;
    private readonly VideoPlayer player;

    public VideoPlayerControllerTests()
    {
        controller = Inactive<VideoPlayerController>("Controller");
        player = controller.gameObject.AddComponent<VideoPlayer>();
        Transform root = controller.transform;
        controller.rawImage = Child<RawImage>("RawImage", root);
        controller.playButton = Child<Button>("Play", root);
        controller.sourceButton = Child<Button>("Source", root);
        controller.sizeButtion = Child<Button>("Size", root);
        controller.sourceSlider = Child<Slider>("SourceSlider", root);
        controller.videoSlider = Child<Slider>("VideoSlider", root);
        controller.gameObject.SetActive(true);
    }

    [Fact]
    public void PlayPreparesThenPlaysWithTheSliderFollowing()
    {
        controller.Play(SimpleVideoPlayerTests.WriteY4m());
        RunFrames(1);
        Assert.Equal(2, controller.videoSlider.maxValue);
        RunFrames(60);
        Assert.True(player.isPlaying);
        Assert.Equal(1f, controller.videoSlider.value, 1);
    }

    [Fact]
    public void EndPausesAndThePlayClickRestartsFromZero()
    {
        controller.Play(SimpleVideoPlayerTests.WriteY4m());
        RunFrames(200);
        Assert.True(player.isPaused);
        // The 25 frames are numbered 0 to 24, so the player pauses on the last one.
        Assert.Equal(24, player.frame);

        controller.playButton.onClick.Invoke();
        Assert.True(player.isPlaying);
        Assert.Equal(0, player.time);
    }

    [Fact]
    public void ThirdVideoKeepsOneListenerPerControl()
    {
        string path = SimpleVideoPlayerTests.WriteY4m();
        for (int i = 0; i < 3; i++)
        {
            controller.Play(path);
            RunFrames(2);
        }
        controller.playButton.onClick.Invoke();
        Assert.True(player.isPaused);
        controller.sourceButton.onClick.Invoke();
        Assert.True(controller.sourceSlider.gameObject.activeSelf);
        controller.sizeButtion.onClick.Invoke();
        Assert.Equal(new Vector2(1920, 1080), ((RectTransform)controller.rawImage.transform).sizeDelta);
        controller.sizeButtion.onClick.Invoke();
        Assert.Equal(new Vector2(800, 600), ((RectTransform)controller.rawImage.transform).sizeDelta);
        controller.sourceSlider.value = 40;
        // The volume slider works on a 0 to 100 scale, so 40 becomes 0.4.
        Assert.Equal(0.4f, player.GetDirectAudioVolume(0));
    }

    [Fact]
    public void BadUrlLogsThePlayersError()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            controller.Play(Path.Combine(Path.GetTempPath(), "no-such-video.y4m"));
            controller.Play(Path.Combine(Path.GetTempPath(), "no-such-video.y4m"));
        }
        finally
        {
            Console.SetOut(console);
        }
        // Splitting on the message gives one more piece than there are matches, so this counts one
        // log line per failed Play.
        Assert.Equal(2, output.ToString().Split("no-such-video.y4m: no such file").Length - 1);
        Assert.False(player.isPrepared);
    }
}
