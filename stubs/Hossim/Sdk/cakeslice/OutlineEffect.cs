// Stand-in for the cakeslice outline package's OutlineEffect camera component (namespace
// cakeslice), written from src/cakeslice/Outline.cs and OutlineAnimation.cs: it keeps the outlines
// registered with its camera and the outline colour. It names the game's Outline, so it compiles
// with src/. Nothing is rendered here, so pushing the colour to the materials has nothing to do.
using System.Collections.Generic;
using UnityEngine;

namespace cakeslice
{
    public class OutlineEffect : MonoBehaviour
    {
        private readonly List<Outline> outlines = new List<Outline>();

        public Color lineColor0 = Color.red;

        public void AddOutline(Outline outline)
        {
            if (!outlines.Contains(outline))
            {
                outlines.Add(outline);
            }
        }

        public void RemoveOutline(Outline outline)
        {
            outlines.Remove(outline);
        }

        public void UpdateMaterialsPublicProperties()
        {
        }
    }
}
