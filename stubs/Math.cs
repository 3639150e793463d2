// Stand-in for Unity: vectors, colours and gradients, written from what the scripts call.
using System;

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

        public static Vector2 zero => new Vector2(0, 0);

        public float sqrMagnitude => x * x + y * y;

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            return Vector3.MoveTowards(current, target, maxDistanceDelta);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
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

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Steps at most maxDistanceDelta toward target, landing exactly on it when it is that close.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 step = target - current;
            float distance = (float)Math.Sqrt(step.x * step.x + step.y * step.y + step.z * step.z);
            if (distance <= maxDistanceDelta || distance == 0)
            {
                return target;
            }
            return current + step * (maxDistanceDelta / distance);
        }

        /// <summary>
        /// A critically damped spring toward target, reaching it in about smoothTime seconds; each
        /// step of Time.deltaTime follows the spring's exact solution.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            // Unity's SmoothDamp also takes maxSpeed and deltaTime and lands on the target instead
            // of passing it; this one has no speed cap and no overshoot check, so a fast start can
            // carry past the target.
            float omega = 2f / Math.Max(0.0001f, smoothTime);
            float t = Time.deltaTime;
            float decay = (float)Math.Exp(-omega * t);
            Vector3 offset = current - target;
            Vector3 c = currentVelocity + offset * omega;
            currentVelocity = (currentVelocity - c * (omega * t)) * decay;
            return target + (offset + c * t) * decay;
        }
    }

    public struct Vector3Int
    {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct BoundsInt
    {
        public Vector3Int position;
        public Vector3Int size;

        public BoundsInt(Vector3Int position, Vector3Int size)
        {
            this.position = position;
            this.size = size;
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion identity => new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);

        /// <summary>
        /// Does not clamp t, so a t outside 0 to 1 extrapolates, unlike Unity's Color.Lerp, which
        /// clamps t to that range.
        /// </summary>
        public static Color Lerp(Color from, Color to, float t)
        {
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;

        public GradientColorKey(Color color, float time)
        {
            this.color = color;
            this.time = time;
        }
    }

    /// <summary>
    /// Colour keys in time order; Evaluate blends the two keys around the time asked for.
    /// </summary>
    public class Gradient
    {
        public GradientColorKey[] colorKeys = new GradientColorKey[0];

        /// <summary>
        /// Alpha here comes from the colour keys' own a, whereas Unity's Gradient takes alpha from
        /// separate alpha keys.
        /// </summary>
        public Color Evaluate(float time)
        {
            if (colorKeys.Length == 0)
            {
                return new Color(1, 1, 1);
            }
            GradientColorKey before = colorKeys[0];
            foreach (GradientColorKey key in colorKeys)
            {
                if (key.time >= time)
                {
                    float span = key.time - before.time;
                    return span <= 0 ? key.color : Color.Lerp(before.color, key.color, (time - before.time) / span);
                }
                before = key;
            }
            return before.color;
        }
    }
}
