// Stand-in for the Unity engine's RectTransform (not Unity itself): the anchors, pivot and size of
// a UI element, and the rectangle Unity computes from them.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);

        /// <summary>The element's rectangle in its own space; the size is the anchored size, as for fixed anchors.</summary>
        public Rect rect
        {
            get
            {
                Vector2 size = sizeDelta;
                RectTransform p = parent as RectTransform;
                if (p != null)
                {
                    Rect pr = p.rect;
                    size += new Vector2((anchorMax.x - anchorMin.x) * pr.width, (anchorMax.y - anchorMin.y) * pr.height);
                }
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        internal void CopyRect(RectTransform s)
        {
            anchorMin = s.anchorMin; anchorMax = s.anchorMax; pivot = s.pivot; sizeDelta = s.sizeDelta;
        }
    }
}
