// Stand-in for the Unity engine: an object of the scene, holding its components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject : Object
{
    public Transform transform;
    internal List<Component> components = new List<Component>();
    internal string prefabText;
    internal bool inScene;
    internal bool keep;
    private bool active = true;

    public GameObject(string name) : this(name, true)
    {
    }

    internal GameObject(string name, bool inScene)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        if (inScene)
        {
            Engine.add(this);
        }
    }

    public bool activeSelf
    {
        get { return active; }
    }

    public bool activeInHierarchy
    {
        get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
    }

    public void SetActive(bool value)
    {
        // Sends no OnEnable or OnDisable, unlike Unity.
        active = value;
    }

    public Component AddComponent(Type componentType)
    {
        Component component = (Component)Activator.CreateInstance(componentType);
        component.gameObject = this;
        components.Add(component);
        if (inScene)
        {
            // Awake runs even while the object is inactive; Unity waits until it is first active.
            Engine.call(component, "Awake");
        }
        return component;
    }

    public T AddComponent<T>() where T : Component
    {
        return (T)AddComponent(typeof(T));
    }

    public Component GetComponent(Type type)
    {
        return components.FirstOrDefault(type.IsInstanceOfType);
    }

    public T GetComponent<T>() where T : Component
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public T GetComponentInChildren<T>() where T : Component
    {
        return GetComponentsInChildren<T>().FirstOrDefault();
    }

    public T[] GetComponentsInChildren<T>() where T : Component
    {
        // Inactive children are searched too, unlike Unity's default.
        return components.OfType<T>().Concat(transform.children.SelectMany(child => child.GetComponentsInChildren<T>())).ToArray();
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.Find(obj => obj.name == name && obj.activeInHierarchy);
    }

    internal void destroy()
    {
        foreach (Transform child in transform.children.ToArray())
        {
            child.gameObject.destroy();
        }
        transform.parent = null;
        Engine.objects.Remove(this);
        inScene = false;
        destroyed = true;
        components.ForEach(component => component.destroyed = true);
    }
}
