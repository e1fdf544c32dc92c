/*
 * Shows two equivalent DOTween ways to move a transform: cubeA uses the DOMove shortcut and cubeB
 * uses DOTween.To with a getter and setter. Both shift their cube by (-2, 2, 0) over one second
 * and back, forever.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour
{
	public Transform cubeA;
	public Transform cubeB;

    private void Start()
    {
        // No tween recycling, safe mode on, and only errors logged; safe mode keeps a tween on a
        // destroyed target from throwing.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Animate cubeA's position to these values, then goes back to its "initial" position
        cubeA.DOMove(new Vector3(-2, 2, 0), 1)  // position = new Vector3(-2, 2, 0)
            .SetRelative()                      // -> relative because it is a "toLocation" value
            .SetLoops(-1, LoopType.Yoyo);       // -> Yoyo automatically returns to initial position

        // Animate cubeB with DOTween.To (which does the same as cubeA but is more verbose and allows full customization)
        DOTween.To(
            () => cubeB.position,               // getter: returns cubeB position
            x => cubeB.position = x,            // setter: applies the position (the "x" value) to cubeB
            new Vector3(-2, 2, 0),              // to: value we want to animate to (just like "position = new Vector3(-2, 2, 0)" in cubeA)
            1                                   // duration
        ).SetRelative().SetLoops(-1, LoopType.Yoyo);    // same as cubeA
    }
}
