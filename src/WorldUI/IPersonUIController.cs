using UnityEngine;

namespace WorldUI
{
    /// <summary>
    /// The world-space overlay of a person: thought and comment bubbles.
    /// </summary>
    public interface IPersonUIController
    {
        void Init(Person person);
        void ShowThoughtBubble(bool positive, Sprite thoughtImage);
        void ShowCommentBubble();
        void Destroy();
    }
}
