/*
 * Base class for alert badges. Each badge registers with UIUpdateManager, starts hidden, polls
 * ShouldShow every RefreshInterval seconds and switches its direct children on or off when the
 * answer changes.
 */
using DoozyUI;
using UnityEngine;

public abstract class UIAlertIcon : MonoBehaviour, IUpdateableUIElement
{
    [SerializeField]
    protected int RefreshInterval = 1;  //in seconds

    private float timer;
    private bool isShown;

    private void Start()
    {
        timer = 0;

        ToggleDisplay(false);

        UIUpdateManager.Instance.AddUpdateableElement(this);
    }

    public virtual void UpdateStep(float timeDelta)
    {
        // Example: with an interval of 1 and steps of 0.4, the check runs on the third step (1.2).
        // The timer then returns to 0 and the extra 0.2 is dropped.
        timer += timeDelta;
        if (timer >= RefreshInterval)
        {           
            var shouldShow = ShouldShow();
            if (isShown != shouldShow)
            {
                ToggleDisplay(shouldShow);
            }

            timer = 0;
        }
    }

    protected virtual void ToggleDisplay(bool flag)
    {
        // Only direct children are toggled. The badge object itself stays active.
        for(int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            child.gameObject.SetActive(flag);
        }

        isShown = flag;
    }

    protected abstract bool ShouldShow();
}
