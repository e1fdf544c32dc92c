using UnityEngine;

/// <summary>
/// Extension methods for Transform.
/// </summary>
public static class TransformExtensions
{
    /// <summary>
    /// Searches the whole hierarchy below the transform, breadth first, for a child with the
    /// given name; when there is none, the answer is the transform's own Find (null in a real
    /// hierarchy). The transform itself is not a candidate.
    /// </summary>
    public static Transform FindDeepChild(this Transform parent, string name)
    {
        System.Collections.Generic.Queue<Transform> queue = new System.Collections.Generic.Queue<Transform>();
        queue.Enqueue(parent);
        while (queue.Count > 0)
        {
            Transform current = queue.Dequeue();
            for (int i = 0; i < current.childCount; i++)
            {
                if (current.GetChild(i).name == name)
                {
                    return current.GetChild(i);
                }
                queue.Enqueue(current.GetChild(i));
            }
        }

        return parent.Find(name);
    }
}
