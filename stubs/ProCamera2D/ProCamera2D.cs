// Stand-in for the ProCamera2D camera package (served by no registry): keeps its targets, its
// follow smoothness and the screen size asked for; it moves no camera.
using System.Collections.Generic;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D
{
    public class ProCamera2D : MonoBehaviour
    {
        public float HorizontalFollowSmoothness;
        public float VerticalFollowSmoothness;
        public float screenSize;
        public List<Transform> targets = new List<Transform>();

        public void AddCameraTarget(Transform targetTransform, float targetInfluenceH, float targetInfluenceV, float duration, Vector2 targetOffset = default(Vector2))
        {
            targets.Add(targetTransform);
        }

        public void RemoveAllCameraTargets()
        {
            targets.Clear();
        }

        public void UpdateScreenSize(float newSize, float duration, EaseType easeType)
        {
            screenSize = newSize;
        }
    }
}
