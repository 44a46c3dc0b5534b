// Stand-in for Unity's GameObject (the engine is not here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            StandInLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // An object activated for the first time gets its Awake now; one deactivated stops its
        // coroutines.
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
                StandInLoop.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
            else if (!StandInLoop.building)
                AwakeAll();
        }

        internal void AwakeAll()
        {
            if (!activeInHierarchy)
                return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken)
                {
                    mb.awoken = true;
                    mb.Call("Awake");
                }
            foreach (Transform child in transform.children.ToArray())
                child.gameObject.AwakeAll();
        }

        internal void Remove()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            transform.children.ForEach(c => c.gameObject.Remove());
            StandInLoop.objects.Remove(this);
        }

        /// <summary>
        /// Unlike Unity, which calls Awake at once when a script is added to an active object, this
        /// stub calls none here; Awake comes only from a scene load or a later SetActive(true).
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found && c)
                    return found;
            return default(T);
        }

        // Active objects only, as in Unity.
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return StandInLoop.objects.Find(g => g.tag == tag && g && g.activeInHierarchy);
        }
    }
}
