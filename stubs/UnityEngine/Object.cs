// A plain stand-in for the Unity engine: objects, components and transforms.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class SerializeField : Attribute { }

public class HeaderAttribute : Attribute
{
    public HeaderAttribute(string header) { }
}

public class RequireComponent : Attribute
{
    public RequireComponent(Type type) { }
}

public class Object
{
    public string name;

    /// <summary>
    /// Only GameObjects can be passed here. A component fails the cast, whereas Unity's Destroy
    /// removes just that component.
    /// </summary>
    public static void Destroy(Object obj, float t = 0) => Host.Destroy((GameObject)obj, t);

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    internal readonly List<Component> components = new List<Component>();

    public GameObject(string name = "GameObject")
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Host.objects.Add(this);
    }

    public Transform transform { get; }

    public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

    internal Component Add(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() =>
        GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

    public bool CompareTag(string tag) => this.tag == tag;

    public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(o => o.tag == tag);

    public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public static void print(object message) => Console.WriteLine(message);
}

// Positions follow the parent; rotations are each object's own.
public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    private Transform parent_;
    public Vector3 localPosition;
    public Vector3 eulerAngles;

    public Vector3 position
    {
        // Only the parent's position is added, without its rotation or scale, unlike Unity's
        // Transform.
        get => parent_ == null ? localPosition : parent_.position + localPosition;
        set => localPosition = parent_ == null ? value : value - parent_.position;
    }

    public Transform parent
    {
        get => parent_;
        set
        {
            Vector3 at = position;
            parent_?.children.Remove(this);
            parent_ = value;
            value?.children.Add(this);
            position = at;
        }
    }

    public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
    public Quaternion rotation { get => new Quaternion { eulerAngles = eulerAngles }; set => eulerAngles = value.eulerAngles; }
    public Vector3 right => rotation * new Vector3(1, 0, 0);
    public Vector3 up => rotation * new Vector3(0, 1, 0);
}
