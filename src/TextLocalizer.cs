/*
 * Puts the localized text for LocalizationKey into a TextMeshPro component on the same object. If
 * the language is not loaded at Start, it polls every 0.1 seconds and then fills the text.
 * CheckValidity reports a missing key and logs where in the scene the object sits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using TMPro;
using UnityEngine;

public class TextLocalizer : MonoBehaviour
{
    private static string TopParentName = "UI Container";
    
    public string LocalizationKey;

    void Reset()
    {
    }

    void Start()
    {
        // Text is filled only in play mode.
        if (Application.isPlaying)
        {
            if (!LocalizationManager.IsLanguageLoaded())
            {
                StartCoroutine(WaitForLanguageLoad());
            }
            else
            {
                UpdateText();
            }
        }
    }

    void OnValidate()
    {
    }

    /// <returns><c>true</c>, if validity was checked, <c>false</c> otherwise.</returns>
    public bool CheckValidity()
    {
        if (!LocalizationManager.DoesKeyExist(LocalizationKey))
        {
            string chain = GetParentChain();

            Debug.LogError("Could not find localization key: " + LocalizationKey + " on object " + chain);
            return false;
        }
        else
        {
            UpdateText();
        }

        return true;
    }

    /// <summary>
    /// Prints out the whole parent chain of the object in the scene
    /// </summary>
    /// <returns>Parent chain starting from bottom to the top</returns>
    private string GetParentChain()
    {
        List<string> disjointString = new List<string>();
        disjointString.Add(gameObject.name);

        Transform currentParent = gameObject.transform.parent;

        // Walks up to the scene root; an object without a parent adds nothing here.
        while (currentParent != null)
        {
            disjointString.Add("->");
            disjointString.Add(currentParent.name);

            if (currentParent.parent != null)
            {
                currentParent = currentParent.transform.parent;
            }
            else
            {
                break;
            }
        }

        //Cut out the unnecessary part that brings no value to dev
        if (disjointString.Count > 4)
        {
            disjointString.RemoveRange(disjointString.Count - 4, 4);
        }
        disjointString.Reverse();

        StringBuilder completeChain = new StringBuilder();
        for (int i = 0; i < disjointString.Count; i++)
        {
            completeChain.Append(disjointString[i]);
        }
        return completeChain.ToString();
    }

    private IEnumerator WaitForLanguageLoad()
    {
        WaitForSeconds wait = new WaitForSeconds(0.1f);
        while (!LocalizationManager.IsLanguageLoaded())
        {
            yield return wait;
        }
        UpdateText();
    }

    public void UpdateText()
    {
        // Both the UI and the world-space text component are written when both are present.
        string translatedText = LocalizationManager.GetText(LocalizationKey);

        //Put the new translated text wherever it is.
        TextMeshProUGUI uiText = GetComponent<TextMeshProUGUI>();
        TextMeshPro textComponent = GetComponent<TextMeshPro>();;
        if (uiText != null)
        {
            uiText.text = translatedText;
        }
        if (textComponent != null)
        {
            textComponent.text = translatedText;
        }
    }
}
