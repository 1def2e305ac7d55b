// A plain stand-in for the Unity engine's host: the scene, the frame loop, input, contacts, scenes and serialized fields.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

/// <summary>
/// KeyCode has only the six keys the game reads, where Unity's enum has hundreds; the rest imitates
/// Unity's frame loop, messages and contacts closely enough for the game and its tests.
/// </summary>
public enum KeyCode { None, Space, LeftShift, LeftArrow, RightArrow, X }

public static class Input
{
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);

    /// <summary>
    /// Only the arrow keys drive the Horizontal axis here, and any other axis name gives 0; Unity's
    /// default Horizontal axis also reads A and D.
    /// </summary>
    public static float GetAxisRaw(string axisName) =>
        axisName == "Horizontal" ? (held.Contains(KeyCode.RightArrow) ? 1 : 0) - (held.Contains(KeyCode.LeftArrow) ? 1 : 0) : 0;
}

public static class Host
{
    private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    internal static List<GameObject> objects = new List<GameObject>();
    private static readonly Dictionary<GameObject, int> destroy_at_ = new Dictionary<GameObject, int>();
    private static HashSet<(Collider2D, Collider2D)> touching_ = new HashSet<(Collider2D, Collider2D)>();
    private static readonly List<(string name, Action build)> scenes_ = new List<(string, Action)>();
    private static Scene? loading_;
    internal static Scene scene;

    public static bool HasQuit { get; internal set; }

    // Starts from an empty scene, with no scenes registered.
    public static void Reset()
    {
        Clear();
        scenes_.Clear();
        scene = new Scene();
        Input.held.Clear();
        HasQuit = false;
    }

    private static void Clear()
    {
        objects.Clear();
        destroy_at_.Clear();
        touching_.Clear();
        loading_ = null;
    }

    // Registers a scene under the next build index, as Unity's build settings do.
    public static void AddScene(string name, Action build) => scenes_.Add((name, build));

    // Takes an object out of the scene, as a prefab stands outside it.
    public static void Prefab(GameObject prefab)
    {
        objects.Remove(prefab);
        prefab.transform.children.ForEach(child => Prefab(child.gameObject));
    }

    // Sets fields by name, private [SerializeField] ones too, as Unity does when it loads a scene.
    public static T Set<T>(T target, params object[] names_and_values)
    {
        for (int i = 0; i < names_and_values.Length; i += 2)
        {
            target.GetType().GetField((string)names_and_values[i], Members).SetValue(target, names_and_values[i + 1]);
        }
        return target;
    }

    // Runs frames with these keys held: Start, FixedUpdate, the physics step, Update, the animators, the frame's end.
    public static void Run(int frames, params KeyCode[] held)
    {
        // Each frame makes exactly one FixedUpdate call and calls no Awake, OnEnable or
        // LateUpdate, whereas Unity can run several fixed steps in a frame, or none, and does call
        // those.
        for (int i = 0; i < frames; i++)
        {
            Input.before = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            // The list is taken once per frame, so a behaviour added during a frame gets its Start
            // at the next frame's beginning.
            List<MonoBehaviour> behaviours = Components<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            behaviours.ForEach(b => Call(b, "FixedUpdate"));
            Step();
            behaviours.ForEach(b => Call(b, "Update"));
            Components<Animator>().ToList().ForEach(a => a.Step());
            EndFrame();
        }
    }

    // The scene's components of a type; a disabled behaviour is left out, as Unity leaves it out of its loop and physics.
    internal static IEnumerable<T> Components<T>() =>
        objects.SelectMany(o => o.components).Where(c => !(c is Behaviour b) || b.enabled).OfType<T>();

    // Unity's messages are found by name, private ones too.
    internal static void Send(GameObject target, string message, params object[] args) =>
        target.components.OfType<MonoBehaviour>().ToList().ForEach(b => Call(b, message, args));

    private static void Call(MonoBehaviour behaviour, string message, params object[] args) =>
        behaviour.GetType().GetMethod(message, Members)?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);

    // The physics step: bodies move by their velocity; contacts that begin or end send their messages.
    private static void Step()
    {
        Components<Rigidbody2D>().ToList().ForEach(b => b.position += b.velocity * Time.fixedDeltaTime);
        List<Collider2D> colliders = Components<Collider2D>().ToList();
        HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        for (int i = 0; i < colliders.Count; i++)
        {
            for (int j = i + 1; j < colliders.Count; j++)
            {
                Collider2D a = colliders[i], b = colliders[j];
                Rigidbody2D body_a = a.attachedRigidbody, body_b = b.attachedRigidbody;
                if ((body_a != null || body_b != null) && body_a != body_b && a.Overlaps(b.transform.position, b.size))
                {
                    touching.Add((a, b));
                }
            }
        }
        foreach ((Collider2D a, Collider2D b) in touching.Except(touching_))
        {
            bool trigger = a.isTrigger || b.isTrigger;
            Send(a.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? b : new Collision2D { collider = b });
            Send(b.gameObject, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? a : new Collision2D { collider = a });
        }
        // Only trigger contacts get an exit message, and no Stay message is sent; Unity also sends
        // OnCollisionExit2D and the Stay messages.
        foreach ((Collider2D a, Collider2D b) in touching_.Except(touching).Where(pair => pair.Item1.isTrigger || pair.Item2.isTrigger))
        {
            Send(a.gameObject, "OnTriggerExit2D", b);
            Send(b.gameObject, "OnTriggerExit2D", a);
        }
        touching_ = touching;
    }

    internal static void Destroy(GameObject target, float seconds)
    {
        if (target != null)
        {
            int at = Time.frameCount + (int)Math.Round(seconds / Time.deltaTime);
            destroy_at_[target] = destroy_at_.TryGetValue(target, out int before) ? Math.Min(before, at) : at;
        }
    }

    private static void EndFrame()
    {
        foreach (GameObject target in destroy_at_.Keys.Where(o => destroy_at_[o] <= Time.frameCount).ToList())
        {
            destroy_at_.Remove(target);
            target.transform.parent?.children.Remove(target.transform);
            Prefab(target);
        }
        touching_.RemoveWhere(pair => !objects.Contains(pair.Item1.gameObject) || !objects.Contains(pair.Item2.gameObject));
        Time.frameCount++;
        if (loading_ != null)
        {
            scene = loading_.Value;
            Clear();
            Console.WriteLine("Loaded scene " + (scene.name ?? scene.buildIndex.ToString()));
            if (scene.buildIndex >= 0 && scene.buildIndex < scenes_.Count)
            {
                scenes_[scene.buildIndex].build();
            }
        }
    }

    internal static void Load(int index) => loading_ = new Scene { buildIndex = index, name = index < scenes_.Count ? scenes_[index].name : null };

    internal static void Load(string name) => loading_ = new Scene { buildIndex = scenes_.FindIndex(s => s.name == name), name = name };

    // Clones the object with its children, their components and the components' serialized fields.
    internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
    {
        GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (Component component in original.components.Where(c => !(c is Transform)))
        {
            Component twin = copy.Add((Component)Activator.CreateInstance(component.GetType(), true));
            foreach (FieldInfo field in component.GetType().GetFields(Members).Where(f => f.IsPublic || f.IsDefined(typeof(SerializeField))))
            {
                field.SetValue(twin, field.GetValue(component));
            }
        }
        foreach (Transform child in original.transform.children)
        {
            Clone(child.gameObject, position + child.localPosition, child.rotation).transform.parent = copy.transform;
        }
        return copy;
    }
}
