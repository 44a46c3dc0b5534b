// Stand-in for Unity's Transform (the engine is not here): a position of its own, not moved with
// its parent.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public Transform Find(string name)
        {
            return children.Find(c => c.name == name);
        }

        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent?.children.Add(this);
        }
    }
}
