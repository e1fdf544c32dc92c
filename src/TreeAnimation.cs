/*
 * Plays tree animations through Animator triggers. Tap makes the tree jump and shake out leaves,
 * while Swing starts a run of one to three swings that FinishSwing counts down before returning to
 * idle.
 */
using UnityEngine;

public class TreeAnimation : MonoBehaviour, IEnvironmentInteract
{
    public ParticleSystem leafPartycles;

    private Animator animator;
    private int swingCount = 0;
    private bool isSwinging = false;

    private const string swingTriggerName = "swing";
    private const string idleTriggerName = "idle";
    private const string jumpTriggerName = "jump";

    void Awake()
    {
        animator = GetComponent<Animator>();
    }

    public void Tap()
    {
        Jump();
    }

    /// <summary>
    /// Clears isSwinging but keeps swingCount, so a later Swing reuses any swings left over instead
    /// of rolling a new count.
    /// </summary>
    void Jump()
    {
        isSwinging = false;
        animator.SetTrigger(jumpTriggerName);

        if (leafPartycles != null)
            leafPartycles.Play();
    }

    public void Swing()
    {
        if (isSwinging)
            return;
        animator.SetTrigger(swingTriggerName);
        // Random.Range with integer arguments excludes the maximum, giving 1 to 3 swings.
        if (swingCount <= 0)
            swingCount = UnityEngine.Random.Range(1, 4);
        isSwinging = true;

        if (leafPartycles != null)
            leafPartycles.Play();
    }

    public void FinishSwing()
    {
        swingCount--;
        if(swingCount <= 0)
        {
            animator.SetTrigger(idleTriggerName);
            isSwinging = false;
        }
        else
        {
            if (leafPartycles != null)
                leafPartycles.Play();
        }
    }
}
