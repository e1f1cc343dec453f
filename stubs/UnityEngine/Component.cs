// Stand-in for the Unity engine (UnityEngine assembly): Component, Behaviour and MonoBehaviour,
// the parts of a GameObject.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
    }
}
