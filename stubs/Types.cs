// Stand-in for the Unity engine's math, sound, animation, UI, scene and navigation types: they keep
// what the scripts give them, and print a line where the engine would play a sound or load a scene.
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    /// <summary>A rotation; the math is handed on to System.Numerics.</summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity => new() { w = 1 };

        /// <summary>The rotation whose forward (z) axis points along forward, with y kept up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = N.Vector3.Normalize(new(forward.x, forward.y, forward.z));
            var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
            var u = N.Vector3.Cross(f, r);
            return From(N.Quaternion.CreateFromRotationMatrix(new(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            From(N.Quaternion.Slerp(new(a.x, a.y, a.z, a.w), new(b.x, b.y, b.z, b.w), Math.Clamp(t, 0, 1)));

        static Quaternion From(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
    }

    /// <summary>A blank placeholder clip: only its name.</summary>
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"sound: {clip.name} at {volumeScale}");
    }

    /// <summary>Keeps the parameters it is given; there is no animation.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;

        public bool GetBool(string name) => parameters.GetValueOrDefault(name);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Keeps its destination; there is no navmesh to walk it.</summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => LoadScene(Engine.scenes.FindIndex(s => s.name == sceneName));

        /// <summary>Destroys every object not kept through loads, then builds the registered scene.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var o in Engine.objects.Where(o => !o.persistent).ToList())
                Object.Destroy(o);
            active = new Scene { name = Engine.scenes[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
            Console.WriteLine("scene: " + active.name);
            Engine.scenes[sceneBuildIndex].build();
        }
    }
}
