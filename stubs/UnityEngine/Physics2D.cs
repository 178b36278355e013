// Stand-in for Unity's engine: the 2D bodies, boxes and hits that src/ and the scene use.
namespace UnityEngine
{
    public sealed class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public sealed class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public sealed class Collision2D
    {
        // The other object of the hit.
        public readonly GameObject gameObject;

        internal Collision2D(GameObject other)
        {
            gameObject = other;
        }
    }
}
