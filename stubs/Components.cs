// Stand-in for Unity: 2D physics bodies and box colliders, animator, sprites and canvas.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        bool moving;
        Vector2 target;

        public Vector2 position
        {
            get => transform.position;
            set => transform.position = value;
        }

        /// <summary>
        /// The body reaches the position in the next physics step.
        /// </summary>
        public void MovePosition(Vector2 position)
        {
            moving = true;
            target = position;
        }

        /// <summary>
        /// Moves only to the MovePosition target or by velocity times deltaTime, with no gravity or
        /// mass, unlike Unity, where a dynamic body falls under gravity by default.
        /// </summary>
        internal void Step(float deltaTime)
        {
            Vector3 from = transform.position;
            Vector2 to = moving ? target : (Vector2)from + velocity * deltaTime;
            transform.position = new Vector3(to.x, to.y, from.z);
            moving = false;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>
    /// An axis-aligned box of size around the object's position plus offset.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector2 a = (Vector2)transform.position + offset;
            Vector2 b = (Vector2)other.transform.position + other.offset;
            return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Collision2D
    {
        public readonly Collider2D collider;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public GameObject gameObject => collider.gameObject;

        public Transform transform => collider.transform;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

        public void SetFloat(string name, float value) => parameters[name] = value;

        public bool GetBool(string name) => GetFloat(name) != 0;

        public float GetFloat(string name) => parameters.TryGetValue(name, out float value) ? value : 0;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Canvas : Behaviour
    {
    }
}
