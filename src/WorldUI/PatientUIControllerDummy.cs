/*
 * A no-op IPersonUIController: every method returns at once, so callers can hold a controller that
 * has no UI object behind it.
 */
using UnityEngine;

namespace WorldUI
{
    public class PatientUIControllerDummy : IPersonUIController
    {
        public void Init(Person person)
        {
        }

        public void ShowThoughtBubble(bool positive, Sprite thoughtImage)
        {
        }

        public void Destroy()
        {
        }

        public void ShowCommentBubble()
        {
        }
    }
}
