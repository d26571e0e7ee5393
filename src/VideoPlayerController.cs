using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// Expects a VideoPlayer on the same object. The button and slider listeners are attached only once
/// a video has prepared.
/// </summary>
public class VideoPlayerController : MonoBehaviour
{
    public RawImage rawImage;

    public Button playButton;
    public Button sourceButton;
    public Button sizeButtion;

    public Slider sourceSlider;
    public Slider videoSlider;

    private bool isStop;
    private bool isFill;

    VideoPlayer player;


    void Awake()
    {
        player = GetComponent<VideoPlayer>();
        player.waitForFirstFrame = true;
        // The volume slider ranges from 0 to 100.
        sourceSlider.maxValue = 100;
        sourceSlider.gameObject.SetActive(false);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    private void FixedUpdate()
    {

    }

    public void Play(string url)
    {
        player.source = VideoSource.Url;
        player.url = url;
        player.audioOutputMode = VideoAudioOutputMode.Direct;
        // Handlers are added on every Play call.
        player.prepareCompleted += Prepared;
        player.clockResyncOccurred += ClockResyncOccurred;
        player.frameReady += FrameReady;
        player.errorReceived += ErrorReceived;
        player.Prepare();
    }

    private void UpdateVideoSlider()
    {
        videoSlider.value += Time.deltaTime;
        // Compares whole seconds only. Example: with maxValue 50, any value from 50.0 up to 50.99
        // matches.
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
            sourceSlider.value = value;
    }

    private void ErrorReceived(VideoPlayer source, string message)
    {
        Debug.Log(message);
    }

    private void Prepared(VideoPlayer source)
    {
        videoSlider.value = 0;
        // Duration is truncated to whole seconds, in the same way as in SimpleVideoPlayer.
        videoSlider.maxValue = (int)((float)source.frameCount / source.frameRate);
        isStop = false;
        // These listeners are added on each prepare.
        videoSlider.onValueChanged.AddListener(a => ChangeVideo(videoSlider.value));
        sourceSlider.onValueChanged.AddListener(a => ChangeSource(sourceSlider.value));
        // isPaused is read at click time, not when the listener is added.
        playButton.onClick.AddListener(() => PlayButtonOnClick(player.isPaused));
        sourceButton.onClick.AddListener(() => SourceButtonOnClick(sourceSlider.gameObject.activeInHierarchy));
        sizeButtion.onClick.AddListener(() => SizeButtionOnClick(isFill));
        player.aspectRatio = VideoAspectRatio.FitInside;
        source.Play();      
    }

    private void PlayButtonOnClick(bool isPaused)
    {
        if (player.isPrepared)
        {
            // A stopped video restarts from the beginning.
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

    /// <summary>
    /// Switches between fixed sizes of 800x600 and 1920x1080, whatever the screen size.
    /// </summary>
    private void SizeButtionOnClick(bool value)
    {
        Vector2 size;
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
