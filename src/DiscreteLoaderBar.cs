/*
 * Shows loading progress by switching on the first few child segments of LoaderStepsParent, which
 * Awake collects in order. The single-float fill overload does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiscreteLoaderBar : LoaderBar
{
    [SerializeField] private GameObject LoaderStepsParent;

    private List<GameObject> loaderSteps;

    private void Awake()
    {
        int stepCount = LoaderStepsParent.transform.childCount;
        loaderSteps = new List<GameObject>(stepCount);

        for (int i = 0; i < stepCount; i++)
        {
            loaderSteps.Add(LoaderStepsParent.transform.GetChild(i).gameObject);
        }
    }

    public override void ChangeBarFill(float fill)
    {
    }

    public override void ChangeBarFill(float min, float max, bool reverse = false)
    {
        // Treats min and max as step indices. For example, min 3 and max 8 light steps 0–2 and
        // clear steps 3–7, with both capped at the step count.
        for (int i = 0; i < min && i < loaderSteps.Count; i++)
        {
            loaderSteps[i].SetActive(true);
        }

        for (int i = (int)min; i < max && i < loaderSteps.Count; i++)
        {
            loaderSteps[i].SetActive(false);
        }
    }

    public void ChangeBarFill(int value, int max)
    {
        // Converts value to a number of steps and rounds up. With max 100 over 10 steps, each step
        // is worth 10, so a value of 25 lights 3 steps.
        float valueOfStep = (float)max / loaderSteps.Count;
        int stepCount = Mathf.CeilToInt(value / valueOfStep);

        for (int i = 0; i < stepCount && i < loaderSteps.Count; i++)
        {
            loaderSteps[i].SetActive(true);
        }

        for (int i = stepCount; i < loaderSteps.Count; i++)
        {
            loaderSteps[i].SetActive(false);
        }
    }
}
