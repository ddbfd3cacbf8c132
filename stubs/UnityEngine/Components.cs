// Stand-in for Unity's built-in components and assets: Camera, renderers, Sprite, Material, ParticleSystem, AudioSource, 2D physics.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags
    {
        Skybox = 1,
        SolidColor = 2,
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public bool orthographic = true;
        public Color backgroundColor = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

        // The enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var c in Engine.components)
                {
                    if (c is Camera cam && cam.enabled && cam.gameObject.activeInHierarchy && cam.gameObject.tag == "MainCamera")
                    {
                        return cam;
                    }
                }
                return null;
            }
        }

        public float aspect
        {
            get { return Screen.width / (float)Screen.height; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var pos = transform.position;
            // Every camera is treated as orthographic and unrotated, and p.z comes back unchanged,
            // whereas Unity reads p.z as a distance in front of the camera; with orthographicSize
            // 5 on an 800 by 600 screen, screen x 800 lands 6.67 to the right of the camera.
            float x = pos.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect;
            float y = pos.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize;
            return new Vector3(x, y, p.z);
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;

        public Material()
        {
        }

        // Not a Unity constructor: lets the host make a plain coloured material (Unity would take a Shader).
        public Material(Color color)
        {
            this.color = color;
        }

        public void SetColor(string propertyName, Color value)
        {
            // Only "_Color" is kept here; any other name is ignored, while Unity sets that
            // property on the material.
            if (propertyName == "_Color")
            {
                color = value;
            }
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material mat;

        // As in Unity, never null: a renderer without one gets its own default material.
        public Material material
        {
            get { return mat ?? (mat = new Material()); }
            set { mat = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class TrailRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        public bool useWorldSpace = true;
        public Vector3[] positions = new Vector3[2];
        public float startWidth = 1f;
        public float endWidth = 1f;

        public void SetVertexCount(int count)
        {
            Array.Resize(ref positions, count);
        }

        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Playback never ends on its own here: isPlaying stays true until Stop, while Unity
            // clears it when the clip finishes.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public enum ForceMode2D
    {
        Force = 0,
    }

    // Plain motion: still until given a velocity or a force; then gravity, drag and velocity move it each frame
    // until Sleep or a zero velocity puts it at rest (contacts are not detected: the ball rests on its tee).
    public class Rigidbody2D : Component
    {
        Vector2 v;
        public float angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        public float gravityScale = 1f;
        public float mass = 1f;
        bool moving;

        public Vector2 velocity
        {
            get { return v; }
            set
            {
                v = value;
                moving = value.sqrMagnitude > 0f;
            }
        }

        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            // The velocity changes at once, as if pushed for 0.02 s, rather than during Unity's
            // next physics step: a force of 10 on a mass of 1 adds 0.2.
            v += force / mass * 0.02f;
            moving = true;
        }

        public void Sleep()
        {
            v = Vector2.zero;
            angularVelocity = 0f;
            moving = false;
        }

        // The body may move again; it does once given a velocity or a force.
        public void WakeUp()
        {
        }

        internal void Simulate(float dt)
        {
            if (!moving)
            {
                return;
            }
            v.y += -9.81f * gravityScale * dt;
            v *= Math.Max(0f, 1f - drag * dt);
            position += v * dt;
            angularVelocity *= Math.Max(0f, 1f - angularDrag * dt);
            if (angularVelocity != 0f)
            {
                var e = transform.rotation.eulerAngles;
                transform.rotation = Quaternion.Euler(e.x, e.y, e.z + angularVelocity * dt);
            }
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public struct ContactPoint2D
    {
        public ContactPoint2D(Vector2 point, Vector2 normal)
        {
            this.point = point;
            this.normal = normal;
        }

        public Vector2 point { get; }
        public Vector2 normal { get; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other, Vector2 relativeVelocity, ContactPoint2D[] contacts)
        {
            gameObject = other;
            this.relativeVelocity = relativeVelocity;
            this.contacts = contacts;
        }

        public GameObject gameObject { get; }
        public Vector2 relativeVelocity { get; }
        public ContactPoint2D[] contacts { get; }
    }
}
