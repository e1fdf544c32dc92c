/*
 * Lays a row of sprites end to end and scrolls them as a looping strip. Setting position shifts
 * each sprite by that amount modulo the strip's width and wraps any that leave it.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class SpriteCycle : MonoBehaviour
{
  [Range(0, 1)]
  public float offset;

  private float mPosition;

  /// <summary>
  /// For example, with scale 1 and three sprites 2 wide, totalWidth is 6 and position 7 gives a
  /// shift of 1, placing them at 1, 3 and 5.
  /// </summary>
  public float position
  {
    get { return mPosition; }
    set
    {
      float scale = transform.localScale.x;
      mPosition = value;
      // Dividing by the x scale turns the amount into local units; a zero or negative scale leaves
      // the value as given.
      if (scale > 0.0f)
      {
        mPosition /= scale;
      }

      Vector3 nextP = Vector3.zero;
      totalWidth = 0;
      for (int i = 0; i < spriteRenderers.Count; i++)
      {
        var s = spriteRenderers[i];
        if (s && s.sprite)
        {
          s.transform.localPosition = nextP;

          nextP.x += s.sprite.bounds.size.x;
          totalWidth += s.sprite.bounds.size.x;
        }
      }

      // With no sprite-bearing renderers this is NaN, but the loop below then moves nothing.
      float targetPos = mPosition % totalWidth;

      for (int i = 0; i < spriteRenderers.Count; i++)
      {
        var s = spriteRenderers[i];
        if (s && s.sprite)
        {
          Vector3 p = s.transform.localPosition + Vector3.right * targetPos;
          if (p.x <= -s.sprite.bounds.size.x)
          {
            p.x += totalWidth;
          }
          else if (p.x > totalWidth)
          {
            p.x -= totalWidth;
          }

          // offset is a fraction of the strip, so 0.5 shifts everything left by half its width.
          p.x -= offset * totalWidth;
          s.transform.localPosition = p;
        }
      }
    }
  }

  public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();

  private float totalWidth = 1;

  // Use this for initialization
  void Awake ()
  {
    position = 0;
  }

  void OnValidate()
  {
    position = 0;
  }
}
