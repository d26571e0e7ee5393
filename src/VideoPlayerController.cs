/*
 * Drives a VideoPlayer on the same object from buttons and sliders. Play(url) attaches the event
 * handlers and prepares the video. Prepared sets the seek range to the length in whole seconds,
 * rebinds every UI listener and starts playback. Update advances the seek slider by frame time,
 * and when it reaches the end the player jumps to the last frame and pauses, with isStop set so
 * that the next play click restarts from zero. The volume slider's 0–100 range is scaled to 0–1.
 * The size button switches the RawImage between 800×600 and 1920×1080.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class VideoPlayerController : MonoBehaviour
{
    public RawImage rawImage;

    public Button playButton;
    public Button sourceButton;
    public Button sizeButtion;

    public Slider sourceSlider;
    public Slider videoSlider;

    /// <summary>
    /// isStop is set at the end of playback; isFill records which size was last applied.
    /// </summary>
    private bool isStop;
    private bool isFill;

    VideoPlayer player;


    void Awake()
    {
        player = GetComponent<VideoPlayer>();
        player.waitForFirstFrame = true;
        // ChangeSource divides by 100, so this range maps to a volume of 0 to 1.
        sourceSlider.maxValue = 100;
        sourceSlider.gameObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
        if (player.isPlaying)
            UpdateVideoSlider();
    }

    private void FixedUpdate()
    {

    }

    public void Play(string url)
    {
        player.source = VideoSource.Url;
        player.url = url;
        player.audioOutputMode = VideoAudioOutputMode.Direct;
        // Each handler is removed before it is added, so it stays attached once.
        player.prepareCompleted -= Prepared;
        player.clockResyncOccurred -= ClockResyncOccurred;
        player.frameReady -= FrameReady;
        player.errorReceived -= ErrorReceived;
        player.prepareCompleted += Prepared;
        player.clockResyncOccurred += ClockResyncOccurred;
        player.frameReady += FrameReady;
        player.errorReceived += ErrorReceived;
        player.Prepare();
    }

    private void UpdateVideoSlider()
    {
        // Changing the value fires the slider listener, so once Prepared has run, ChangeVideo
        // seeks the player to this value every frame.
        videoSlider.value += Time.deltaTime;
        // Compares truncated seconds: with maxValue 25, any value from 25.0 up ends playback.
        if (Mathf.Abs((int)videoSlider.value - (int)videoSlider.maxValue) == 0)
        {
            player.frame = (long)player.frameCount;
            player.Pause();
            isStop = true;
            return;
        }
    }

    private void ChangeVideo(float value)
    {
        if (player.isPrepared)
            player.time = value;
    }

    private void ChangeSource(float value)
    {
        if (player.isPrepared)
            player.SetDirectAudioVolume(0, value / 100);
    }

    private void ErrorReceived(VideoPlayer source, string message)
    {
        Debug.Log(message);
    }

    private void Prepared(VideoPlayer source)
    {
        videoSlider.value = 0;
        videoSlider.maxValue = (int)(source.frameCount / source.frameRate);
        isStop = false;
        // The listeners of an earlier prepare are removed, so each control keeps one.
        videoSlider.onValueChanged.RemoveAllListeners();
        sourceSlider.onValueChanged.RemoveAllListeners();
        playButton.onClick.RemoveAllListeners();
        sourceButton.onClick.RemoveAllListeners();
        sizeButtion.onClick.RemoveAllListeners();
        videoSlider.onValueChanged.AddListener(a => ChangeVideo(videoSlider.value));
        sourceSlider.onValueChanged.AddListener(a => ChangeSource(sourceSlider.value));
        // The lambda reads player.isPaused at click time, not when the listener is added.
        playButton.onClick.AddListener(() => PlayButtonOnClick(player.isPaused));
        sourceButton.onClick.AddListener(() => SourceButtonOnClick(sourceSlider.gameObject.activeInHierarchy));
        sizeButtion.onClick.AddListener(() => SizeButtionOnClick(isFill));
        player.aspectRatio = VideoAspectRatio.FitInside;
        source.Play();      
    }

    /// <summary>
    /// After the end, a click restarts from zero; otherwise it pauses a video that is not paused
    /// and resumes a paused one.
    /// </summary>
    private void PlayButtonOnClick(bool isPaused)
    {
        if (player.isPrepared)
        {
            if (isStop)
            {
                isStop = false;
                videoSlider.value = 0;
                player.Play();
                return;
            }

            if (isPaused == false)
            {
                player.Pause();
                return;
            }

            player.Play();
        }
    }

    private void SourceButtonOnClick(bool value)
    {
        sourceSlider.gameObject.SetActive(!value);
    }

    private void SizeButtionOnClick(bool value)
    {
        Vector2 size;
        // isFill true means the large size is shown, so the click switches back to 800×600.
        if (value)
        {
            isFill = false;
            size = new Vector2(800, 600);
        }

        else
        {
            isFill = true;
            size = new Vector2(1920, 1080);

        }
        rawImage.GetComponent<RectTransform>().sizeDelta = size;

        player.aspectRatio = VideoAspectRatio.FitInside;
    }

    private void FrameReady(VideoPlayer source, long frameIdx)
    {
        Debug.Log("FrameReady" + frameIdx);
    }

    private void ClockResyncOccurred(VideoPlayer source, double seconds)
    {
        Debug.Log("ClockResyncOccurred " + seconds);
    }

    private void SeekCompleted(VideoPlayer source)
    {
        Debug.Log("SeekCompleted ");
    }

    private void PlayButtonOnClick()
    {

    }
}
