/*
 * Plays video into a RenderTexture that a RawImage shows, with UI toggles and sliders for play and
 * pause, seeking, volume and fill-screen. Play with a URL or clip only prepares the video;
 * PrepareCompleted sets the seek slider's range to the length in whole seconds and starts
 * playback. While playing, Update advances the slider by frame time, and near the end it jumps to
 * the last frame and calls Stop. isStoped lets the play toggle restart from zero. The Size
 * property and the fill toggle both rebuild the texture through ChangeSize.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class SimpleVideoPlayer : MonoBehaviour
{
    /// <summary>
    /// 视频播放的背景图片
    /// </summary>
    public RawImage displayImage; 
    /// <summary>
    /// 初始位置
    /// </summary>
    public RectTransform BeginPos;
    /// <summary>
    /// 视频播放组件
    /// </summary>
    public VideoPlayer player;
    /// <summary>
    /// 视频背景的长度
    /// </summary>
    public RectTransform rectTransform;
    /// <summary>
    /// 视频进度条
    /// </summary>
    public Slider videoSlider;
    /// <summary>
    /// 音量进度条
    /// </summary>
    public Slider sourceSlider;
    /// <summary>
    /// 视频播放暂停按钮
    /// </summary>
    public Toggle playState;
    /// <summary>
    /// 音量开关
    /// </summary>
    public Toggle sourceState;
    /// <summary>
    /// 铺满开关
    /// </summary>
    public Toggle fillState;
    /// <summary>
    /// 挂着视频播放器的物体，时长获取
    /// </summary>
    public AudioSource audiosource;

    /// <summary>
    /// 当前播放进度
    /// </summary>
    public Text Momenttime;

    /// <summary>
    /// 总时长
    /// </summary>
    public Text Totletime;

    /// <summary>
    /// Owned by this component: replaced on every size change and destroyed in OnDestroy.
    /// </summary>
    RenderTexture texture;

    /// <summary>
    /// 背景的大小
    /// </summary>
    private Vector2 size;

    /// <summary>
    /// 总时长
    /// </summary>
    public int totletime;



    /// <summary>
    /// 视频是否已经停止
    /// </summary>
    public bool isStoped { get; private set; }
     
    private void Awake()
    {
        Momenttime.text = "00:00:00";
        Totletime.text = "00:00:00";
        // Replaces any inspector value with the AudioSource on this object, which is null if there
        // is none.
        audiosource = GetComponent<AudioSource>();
        // Setting the property creates the first RenderTexture at the rect's current size; the
        // next line only repeats the field assignment.
        Size = rectTransform.sizeDelta;
        size = rectTransform.sizeDelta;

        player.playOnAwake = false;
        player.isLooping = false;
        player.skipOnDrop = false;
        player.renderMode = VideoRenderMode.RenderTexture;
        player.aspectRatio = VideoAspectRatio.FitInside;
        // Seeking stays off until PrepareCompleted knows the video's length.
        videoSlider.enabled = false;
        // The volume slider stays hidden until the sound toggle is switched off.
        sourceSlider.gameObject.SetActive(false);
        playState.onValueChanged.AddListener(a => PlayStateOnChanged());
        fillState.onValueChanged.AddListener(a => FillStateOnChanged());
        sourceState.onValueChanged.AddListener(a => SourceStateOnChanged());
        sourceSlider.onValueChanged.AddListener(a => SourceSliderOnChanged());
        videoSlider.onValueChanged.AddListener(a => VideoSliderOnChanged());

        // Sets the volume of audio track 0 from the slider's starting value.
        player.SetDirectAudioVolume(0, sourceSlider.value);
    }

    private void Start()
    {
        // Toggle.isOn raises onValueChanged only when the value changes, and before preparation
        // PlayStateOnChanged does nothing.
        playState.isOn = true;
    }

    private void OnDestroy()
    {
        playState.onValueChanged.RemoveAllListeners();
        fillState.onValueChanged.RemoveAllListeners();
        sourceState.onValueChanged.RemoveAllListeners();
        sourceSlider.onValueChanged.RemoveAllListeners();
        videoSlider.onValueChanged.RemoveAllListeners();
        Destroy(texture);
    }

    private void Update()
    {
        // The slider follows playback without firing VideoSliderOnChanged, so it does not seek.
        if (player.isPlaying)
        {
            // Advances by Time.deltaTime each frame and does not read player.time.
            videoSlider.SetValueWithoutNotify(videoSlider.value + Time.deltaTime);
            // The cast drops fractions, so 12.9 seconds shows as 00:00:12.
            Momenttime.text = Sec_to_hms((long)videoSlider.value);
        }

        // With frameCount 300, once frame 298 is reached the player jumps to 299 and stops;
        // isStoped keeps this from running again on later frames.
        if (isStoped == false && player.frame == (long)player.frameCount - 2)
        {
            player.frame = (long)player.frameCount - 1;
            Stop();
        }
    }

    /// <summary>
    /// 将秒数转为00:00:00格式
    /// </summary>
    /// <param name="duration">秒数</param>
    private string Sec_to_hms(long duration)
    {
        // Convert.ToInt32 throws for values outside the int range. Whole days count as hours.
        // Examples: 65 gives "00:01:05", 3725 gives "01:02:05", and 90000 gives "25:00:00".
        System.TimeSpan ts = new System.TimeSpan(0, 0, System.Convert.ToInt32(duration));
        int hours = (int)ts.TotalHours;
        string hms = "";

        if (hours > 0)
        {
            hms = string.Format("{0:00}", hours) + ":" + string.Format("{0:00}", ts.Minutes) + ":" + string.Format("{0:00}", ts.Seconds);
        }

        if (hours == 0 && ts.Minutes > 0)
        {
            hms = "00:" + string.Format("{0:00}", ts.Minutes) + ":" + string.Format("{0:00}", ts.Seconds);
        }

        if (hours == 0 && ts.Minutes == 0)
        {
            hms = "00:00:" + string.Format("{0:00}", ts.Seconds);
        }
        return hms;
    }

    /// <summary>
    /// 播放视频
    /// </summary>
    public void Play()
    {
        // Does nothing until a video has been prepared.
        if (player.isPrepared) 
            player.Play();
    }

    /// <summary>
    /// 播放URL视频
    /// </summary>
    public void Play(string url)
    {
        // Playback starts from PrepareCompleted, not here.
        player.source = VideoSource.Url;
        player.url = url;
        Prepare();
    }

    /// <summary>
    /// 播放Clip视频
    /// </summary>
    public void Play(VideoClip clip)
    {
        player.source = VideoSource.VideoClip;
        player.clip = clip;
        Prepare();
    }

    /// <summary>
    /// 暂停
    /// </summary>
    public void Pause()
    {
        player.Pause();
    }

    /// <summary>
    /// 停止
    /// </summary>
    public void Stop()
    {
        // Pauses instead of stopping, so the prepared video is kept. isStoped is set first, so the
        // toggle change below finds a paused player and does nothing, and resetting the slider
        // fires VideoSliderOnChanged, which seeks to 0.
        player.Pause();
        isStoped = true;
        playState.isOn = false;
        videoSlider.value = 0;
    }

    /// <summary>
    /// 重置视频尺寸
    /// </summary>
    public Vector2 Size
    {
        get
        {
            return size;
        }
        set
        {
            size = value;
            ChangeSize(size);
        }
    }

    private void ChangeSize(Vector2 size)
    {
        // The old texture is released and destroyed only after the player and image point at the
        // new one.
        RenderTexture temp = texture;

        // Width and height are cast to int, which drops fractional pixels, and no depth buffer is
        // made.
        texture = new RenderTexture((int)size.x, (int)size.y, 0);
        player.targetTexture = texture;
        displayImage.texture = texture;
        // The RawImage takes the texture's pixel size, and rectTransform is then set to the same
        // size.
        displayImage.SetNativeSize();
        rectTransform.sizeDelta = size;
        if (temp)
        {
            temp.Release();
            Destroy(temp);
        }
    }

    private void Prepare()
    {
        videoSlider.enabled = false;
        // Removing before adding keeps a single handler across repeated Prepare calls.
        player.prepareCompleted -= PrepareCompleted;
        player.prepareCompleted += PrepareCompleted;//准备事件函数
        player.Prepare();
    }

    private void PrepareCompleted(VideoPlayer source)
    {
        // Length in whole seconds, truncated: 755 frames at 30 fps gives 25.
        totletime = (int)(source.frameCount / source.frameRate);
        videoSlider.maxValue = totletime ;
        videoSlider.value = 0;
        videoSlider.enabled = true;
        isStoped = false;
        Totletime.text = Sec_to_hms(totletime);
        // Starts playback without changing the play toggle.
        source.Play();
    }

    private void PlayStateOnChanged()
    {
        // Toggling off pauses only a playing video. Toggling on after Stop resets the slider,
        // which seeks to 0 through its listener, then plays.
        if (player.isPrepared || isStoped)
        {
            if (player.isPlaying && playState.isOn == false)
            {
                player.Pause();
                return;
            }

            if (playState.isOn)
            {
                if (isStoped)
                {
                    videoSlider.value = 0;
                }

                player.Play();
                isStoped = false;
            }
        }
    }

    private void FillStateOnChanged()
    {
        Vector2 size;
        if (fillState.isOn)
        {
            player.transform.localPosition = Vector2.zero;
            // Fill uses the screen's pixel size. Turning it off restores the stored size field,
            // which ChangeSize never overwrites.
            size = new Vector2(Screen.width, Screen.height);
            fillState.transform.Find("Background").GetComponent<Image>().enabled = false;
        }
        else
        {
             player.transform.localPosition = BeginPos.transform.localPosition;
            size = this.size;
            fillState.transform.Find("Background").GetComponent<Image>().enabled = true;
        }
        ChangeSize(size);
    }

    private void SourceStateOnChanged()
    {
        sourceSlider.gameObject.SetActive(!sourceState.isOn);
    }

    private void SourceSliderOnChanged()
    {
        // Slider values feed straight into audio track 0.
        player.SetDirectAudioVolume(0, sourceSlider.value);
    }

    private void VideoSliderOnChanged()
    {
        // Runs for user drags and for the values that this script sets, as Stop does.
        player.time = videoSlider.value;
        // The slider range is in seconds, so its value is used directly as the seek time.
        Momenttime.text = Sec_to_hms((long)videoSlider.value);
    }

    private void SetPlayertime()
    {

    }
}
