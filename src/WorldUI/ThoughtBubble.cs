/*
 * A pooled world-space bubble for one patient thought. Awake sets a red background with a sad face
 * and hides the text panel. Refresh moves the bubble above the thought's cell and swaps in the
 * sprite for that thought type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WorldUI
{
    public class ThoughtBubble : MonoPoolObject
    {
        public Image BubbleBgImage;
        public Image BubbleThoughtImage;
        public GameObject BubbleTextPanel;
        public Text BubbleText;
        public GameObject ThoughtPanel;
        
        /// <summary>
        /// Defaults shown until the first Refresh supplies a real thought.
        /// </summary>
        private void Awake()
        {
            if (this.BubbleBgImage != null)
            {
                this.BubbleBgImage.color = Color.red;
            }
            if (this.BubbleThoughtImage != null)
            {
                this.BubbleThoughtImage.sprite = ResourcesManager.Instance.SadFaceSprite;
            }

            if (this.BubbleTextPanel != null)
            {
                this.BubbleTextPanel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// A null thought is ignored, so the bubble keeps its previous position and image.
        /// </summary>
        public void Refresh(PatientThought thought)
        {
            if (thought == null)
            {
                return;
            }

            this.UpdatePosition(thought.Cell.Position);
            this.UpdateThoughtImage(thought.ThoughtType);
        }

        /// <summary>
        /// Places the bubble 1.5 world units above the given position.
        /// </summary>
        public void UpdatePosition(Vector3 worldPos)
        {
            worldPos += new Vector3(0, 1.5f, 0);
            base.gameObject.transform.position = worldPos;
        }
        
        private void UpdateThoughtImage(ThoughtType thoughtType)
        {
            if (this.BubbleThoughtImage != null)
            {
                this.BubbleThoughtImage.sprite = PatientThoughtManager.GetSpriteForThought(thoughtType);
            }
        }
    }
}
