/*
 * Keeps a UI element locked until the player reaches a level and a tutorial step, and registers it
 * with UIUpdateManager on every update step while it stays locked.
 */
using UnityEngine;

public class LevelLockedUIElement : LockedUIElement
{
    [SerializeField]
    private int requiredLevel;
    [SerializeField]
    private int requiredTutorialId;
    [SerializeField]
    private int requiredTutorialFrame;

    [SerializeField]
    private bool tutorialMustBeActive;

    public override void UpdateStep(float timeDelta)
    {
        if (!this.IsUnlocked())
        {
            UIUpdateManager.Instance.AddLocker(this);
        }
    }

    public override bool IsUnlocked()
    {
        int level = PlayerProfile.CurrentPlayer.Level;
        if (level < GetUnlockLevel())
        {
            return false;
        }

        int currTutorial = TutorialManager.Instance.CurrentTutorialIndex;

        // Any later tutorial unlocks. During the required tutorial, the frame must reach
        // requiredTutorialFrame, and the guided tutorial must be active if tutorialMustBeActive is
        // set. For example, with tutorial 5 and frame 2 required, tutorial 5 at frame 1 stays
        // locked.
        return (currTutorial >= requiredTutorialId) &&
                ((currTutorial != requiredTutorialId) ||
                    ((!tutorialMustBeActive || TutorialManager.Instance.IsGuidedTutorialActive) &&
                     !(TutorialManager.Instance.CurrentTutorialFrame < requiredTutorialFrame)));
    }

    public virtual int GetUnlockLevel()
    {
        return requiredLevel;
    }
}
