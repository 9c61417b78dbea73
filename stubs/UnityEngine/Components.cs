/*
 * Stand-in for the Unity engine: the components that src/ binds. They hold their values; sound,
 * animation triggers, addresses and quitting are printed, one line each.
 */
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object
    {
        public float length;
    }

    public class Renderer : Behaviour
    {
        public int sortingOrder;
        public Material material;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class MeshRenderer : Renderer { }

    public class ParticleSystemRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        public int numCornerVertices, numCapVertices;
        public Vector3[] positions = new Vector3[2];

        public int positionCount
        {
            get { return positions.Length; }
            set { System.Array.Resize(ref positions, value); }
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
        public int fontSize;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake;

        public void Play()
        {
            Engine.Out.WriteLine("sound: " + name);
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Engine.Out.WriteLine("animation: " + this.name + " " + name);
        }
    }

    public enum RigidbodyType2D { Dynamic, Kinematic, Static }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public RigidbodyType2D bodyType;
        /// <summary>The sum of the forces added; nothing moves the body.</summary>
        public Vector2 force;

        public void AddForce(Vector2 added)
        {
            force = force + added;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Joint2D : Behaviour
    {
        public Vector2 connectedAnchor;
    }

    public class DistanceJoint2D : Joint2D { }

    public class HingeJoint2D : Joint2D { }

    public class Collision2D
    {
        /// <summary>The other collider of the contact.</summary>
        public readonly Collider2D collider;

        public Collision2D(Collider2D other)
        {
            collider = other;
        }

        public GameObject gameObject
        {
            get { return collider.gameObject; }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the active, enabled circle collider whose circle holds the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            Vector3 point = origin;
            return new RaycastHit2D
            {
                collider = Object.FindObjectsOfType<CircleCollider2D>().FirstOrDefault(c => c.enabled && (point - (Vector2)c.transform.position).magnitude <= c.radius)
            };
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        /// <summary>A screen point is an offset in world units from the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position;
        }
    }

    public class AsyncOperation
    {
        public bool allowSceneActivation = true;
        internal int sceneIndex;
    }
}
