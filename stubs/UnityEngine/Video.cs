// Stand-in for Unity's VideoPlayer (UnityEngine.Video): no decoding or drawing. It knows a video's
// length: a VideoClip's from the host, a URL's from the header and frames of an uncompressed
// YUV4MPEG2 (.y4m) file. Playback is the clock advancing with each frame.
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine.Video
{
    /// <summary>
    /// Imitates Unity's VideoPlayer with only a clock: Prepare fills frameCount and frameRate and
    /// sets preparePending, the next Update raises prepareCompleted, and each later Update while
    /// playing advances time by the frame time, stopping at the last frame unless isLooping.
    /// </summary>
    public enum VideoSource
    {
        VideoClip,
        Url
    }

    public enum VideoRenderMode
    {
        RenderTexture
    }

    public enum VideoAspectRatio
    {
        FitInside
    }

    public enum VideoAudioOutputMode
    {
        Direct
    }

    /// <summary>
    /// An imported video asset: the host sets its frame count and rate.
    /// </summary>
    public class VideoClip : Object
    {
        public ulong frameCount;
        public double frameRate;
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);

        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

        public delegate void TimeEventHandler(VideoPlayer source, double seconds);

        public event EventHandler prepareCompleted;
        public event ErrorEventHandler errorReceived;
#pragma warning disable CS0067 // declared for the scripts; nothing here raises them
        public event FrameReadyEventHandler frameReady;
        public event TimeEventHandler clockResyncOccurred;
#pragma warning restore CS0067

        public VideoSource source;
        public string url;
        public VideoClip clip;
        public RenderTexture targetTexture;
        public VideoRenderMode renderMode;
        public VideoAspectRatio aspectRatio;
        public VideoAudioOutputMode audioOutputMode;
        public bool playOnAwake;
        public bool isLooping;
        public bool skipOnDrop;
        public bool waitForFirstFrame;

        private readonly float[] volumes = { 1 };
        private double clock;
        private bool preparePending;

        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public ulong frameCount { get; private set; }
        public float frameRate { get; private set; }

        /// <summary>
        /// Seconds from the start, kept within the video.
        /// </summary>
        public double time
        {
            get { return clock; }
            set { clock = Math.Max(0, Math.Min(value, frameCount > 0 && frameRate > 0 ? (frameCount - 1) / frameRate : 0)); }
        }

        /// <summary>
        /// The whole frames of time at frameRate.
        /// </summary>
        public long frame
        {
            get { return (long)Math.Floor(clock * frameRate + 1e-6); }
            set { time = frameRate > 0 ? value / (double)frameRate : 0; }
        }

        public void SetDirectAudioVolume(ushort trackIndex, float volume)
        {
            volumes[trackIndex] = volume;
        }

        public float GetDirectAudioVolume(ushort trackIndex)
        {
            return volumes[trackIndex];
        }

        /// <summary>
        /// Reads the video's length now and raises prepareCompleted at the next frame; a URL that
        /// is missing or not a Y4M file raises errorReceived instead.
        /// </summary>
        public void Prepare()
        {
            isPrepared = false;
            isPlaying = false;
            if (source == VideoSource.VideoClip)
            {
                frameCount = clip.frameCount;
                frameRate = (float)clip.frameRate;
            }
            else
            {
                string error = ReadY4m(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
                if (error != null)
                {
                    errorReceived?.Invoke(this, error);
                    return;
                }
            }
            clock = 0;
            isPrepared = true;
            preparePending = true;
        }

        /// <summary>
        /// In this stub, Play does nothing until Prepare has succeeded, unlike Unity, whose Play
        /// prepares the player first and then starts it.
        /// </summary>
        public void Play()
        {
            if (isPrepared)
            {
                isPlaying = true;
                isPaused = false;
            }
        }

        public void Pause()
        {
            isPlaying = false;
            isPaused = true;
        }

        private void Update()
        {
            if (preparePending)
            {
                preparePending = false;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (isPlaying)
            {
                time = clock + Time.deltaTime;
                if (frame >= (long)frameCount - 1 && !isLooping)
                {
                    isPlaying = false;
                }
            }
        }

        /// <summary>
        /// Takes the frame rate from the header's F field and counts the frames.
        /// </summary>
        private string ReadY4m(string path)
        {
            if (!File.Exists(path))
            {
                return "VideoPlayer cannot read " + url + ": no such file";
            }
            byte[] data = File.ReadAllBytes(path);
            int end = Array.IndexOf(data, (byte)'\n');
            string[] header = Encoding.ASCII.GetString(data, 0, Math.Max(end, 0)).Split(' ');
            if (end < 0 || header[0] != "YUV4MPEG2")
            {
                return "VideoPlayer cannot read " + url + ": not a YUV4MPEG2 file";
            }
            long width = long.Parse(header.First(f => f.StartsWith('W')).Substring(1));
            long height = long.Parse(header.First(f => f.StartsWith('H')).Substring(1));
            string[] rate = header.First(f => f.StartsWith('F')).Substring(1).Split(':');
            string color = header.FirstOrDefault(f => f.StartsWith('C')) ?? "C420";
            long chroma = color.StartsWith("C444") ? width * height : color.StartsWith("C422") ? (width + 1) / 2 * height
                : color == "Cmono" ? 0 : (width + 1) / 2 * ((height + 1) / 2);
            long frameSize = width * height + 2 * chroma;
            ulong frames = 0;
            for (long pos = end + 1; pos < data.Length;)
            {
                int lineEnd = Array.IndexOf(data, (byte)'\n', (int)pos);
                if (lineEnd < 0 || lineEnd + 1 + frameSize > data.Length)
                {
                    break;
                }
                frames++;
                pos = lineEnd + 1 + frameSize;
            }
            frameCount = frames;
            frameRate = (float)(double.Parse(rate[0]) / double.Parse(rate[1]));
            return null;
        }
    }
}
