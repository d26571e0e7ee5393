// Stand-in for Unity's core values and services: Vector2, Vector3, Mathf, Time, Screen, Debug,
// Input, Cursor, textures and AudioSource. Nothing is drawn or heard; the host sets the input.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 zero
        {
            get { return new Vector2(0, 0); }
        }

        public float this[int index]
        {
            // Any index other than 0 reads or writes y in this stub, whereas Unity's Vector2
            // throws for an index outside 0 and 1.
            get { return index == 0 ? x : y; }
            set
            {
                if (index == 0)
                {
                    x = value;
                }
                else
                {
                    y = value;
                }
            }
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static int Abs(int value)
        {
            return Math.Abs(value);
        }

        public static float Clamp(float value, float min, float max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        public static int Clamp(int value, int min, int max)
        {
            return Math.Max(min, Math.Min(max, value));
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0, 1);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp01(t);
        }

        public static float Pow(float f, float p)
        {
            return MathF.Pow(f, p);
        }

        public static float Exp(float power)
        {
            return MathF.Exp(power);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The length of the frame that Host.RunFrame is running.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable and fixed at 1920 by 1080 in this stub, while Unity's Screen.width and
        /// Screen.height are read-only and report the actual screen or window size.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Input
    {
        private static readonly HashSet<int> pressed = new HashSet<int>();
        private static readonly HashSet<int> released = new HashSet<int>();

        public static bool GetMouseButtonDown(int button)
        {
            return pressed.Contains(button);
        }

        public static bool GetMouseButtonUp(int button)
        {
            return released.Contains(button);
        }

        /// <summary>
        /// For the host: the button goes down in the next frame.
        /// </summary>
        public static void PressMouseButton(int button)
        {
            pressed.Add(button);
        }

        /// <summary>
        /// For the host: the button comes up in the next frame.
        /// </summary>
        public static void ReleaseMouseButton(int button)
        {
            released.Add(button);
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
        }
    }

    public enum CursorMode
    {
        ForceSoftware
    }

    public static class Cursor
    {
        /// <summary>
        /// For the host: the texture last set.
        /// </summary>
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
        {
            // The hotspot and cursor mode are ignored in this stub, whereas Unity uses the hotspot
            // as the click point within the cursor texture.
            Cursor.texture = texture;
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The depth argument is dropped in this stub, while Unity uses it as the bit count of the
        /// depth buffer.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>
        /// Nothing is held on a GPU here, so there is nothing to free.
        /// </summary>
        public void Release()
        {
        }
    }

    public class AudioSource : Behaviour
    {
    }

    public class RectOffset
    {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    public class AnimationCurve
    {
        private readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        /// <summary>
        /// Linear between the keys; the end values hold outside them.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    Keyframe a = keys[i - 1];
                    Keyframe b = keys[i];
                    // Unity instead joins keys with Hermite curves shaped by each key's tangents,
                    // so values between keys differ from this straight line.
                    return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
