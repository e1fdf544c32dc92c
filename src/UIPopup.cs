/*
 * Shows one shared tooltip next to a UI target, with its text, width, direction arrow and offset
 * position. Placement waits until the end of the frame so that the layout has sized the new text.
 * The next touch anywhere closes it after 0.25 seconds, unless ShowPopup runs again in that time
 * and resets canClose.
 */
using System.Collections;
using System.Collections.Generic;
using Lean;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIPopup : MonoBehaviour
{
	private static UIPopup instance;

	/// <summary>
	/// Anchor object that is moved next to the target; Popup's size sets the offset.
	/// </summary>
	[SerializeField] private GameObject Position;
	[SerializeField] private GameObject Popup;
	[SerializeField] private TextMeshProUGUI PopupText;
	[SerializeField] private LayoutElement textLayoutElement;

	private RectTransform positionRectTransform;
	private RectTransform sizeRectTransform;

	/// <summary>
	/// Indexed by the integer value of PopupDirection, so the list order must follow the enum
	/// order.
	/// </summary>
	[SerializeField] private List<GameObject> popupDirectionArrows;

	/// <summary>
	/// Set by a touch and cleared by ShowPopup; HidePopup closes only if it is still set after its
	/// delay.
	/// </summary>
	private bool canClose = false;

	private float defaultPopupWidth;
    private Coroutine closeCoroutine;

    
    void OnEnable()
    {
        LeanTouch.OnFingerDown += OnFingerDown;
    }
    
    /// <summary>
    /// Disabling stops this object's coroutines before HidePopup can clear its handle, so the
    /// handle is cleared here.
    /// </summary>
    void OnDisable()
    {
        LeanTouch.OnFingerDown -= OnFingerDown;
        closeCoroutine = null;
    }
    
	void Awake()
    {
		positionRectTransform = Position.GetComponent<RectTransform>();
		sizeRectTransform = Popup.GetComponent<RectTransform>();
		// Replaces the serialized value with the component found on PopupText.
		textLayoutElement = PopupText.GetComponent<LayoutElement>();

		if (textLayoutElement != null)
		{
			// Get default width
			defaultPopupWidth = textLayoutElement.preferredWidth;
		}
	}

	public static UIPopup Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<UIPopup>();
			}
			return instance;
		}
	}
	
	/// <summary>
	/// A width of 0 means the default width read in Awake, unless that default is also 0.
	/// </summary>
	public void ShowPopup(RectTransform transform, string text, PopupDirection direction = PopupDirection.Up, float popupWidth = 0)
	{
		if (popupWidth == 0 && defaultPopupWidth != 0)
		{
			popupWidth = defaultPopupWidth;
		}

		SetPreferredPopupSize(popupWidth);
		
		PopupText.text = text;

		StartCoroutine(Resize(transform, popupWidth, direction));
		TogglePopupArrow(direction);

		// The popup is only opened when closed; an open popup just gets new text and a new
		// position.
		if (!Popup.activeSelf)
		{
			UIUtil.ShowHideUiElement("popup_info", true);
		}
		
		canClose = false;
	}

	private IEnumerator Resize(RectTransform targetTransform, float width, PopupDirection direction)
	{
		yield return new WaitForEndOfFrame();	// wait for the text to be set
		
		SetPosition(targetTransform, width, direction);
	}

	/// <summary>
	/// Moves the anchor onto the target, then offsets it outward; a 100x100 target with a 400x60
	/// popup and width 300 moves 80 up or down, or 50+150+80=280 left or right.
	/// </summary>
	private void SetPosition(RectTransform targetTransform, float width, PopupDirection direction)
	{
		positionRectTransform.position = targetTransform.position;

		Vector2 newPos = positionRectTransform.localPosition;

		float heightHalfDifference = targetTransform.sizeDelta.y / 2 + sizeRectTransform.sizeDelta.y / 2;
		float widthHalfDifference = targetTransform.sizeDelta.x / 2 + width / 2 + sizeRectTransform.sizeDelta.x / 5;

		if (direction == PopupDirection.Up)
		{
			newPos.y += heightHalfDifference;
		}
		else if (direction == PopupDirection.Down)
		{
			newPos.y -= heightHalfDifference;
		}
		else if (direction == PopupDirection.Right)
		{
			newPos.x += widthHalfDifference;
		}
		else if (direction == PopupDirection.Left)
		{
			newPos.x -= widthHalfDifference;
		}

		positionRectTransform.localPosition = newPos;
	}

	private void TogglePopupArrow(PopupDirection direction)
	{
		for (var i = 0; i < popupDirectionArrows.Count; i++)
		{
			if (popupDirectionArrows[i] == null)
			{
				continue;
			}
			popupDirectionArrows[i].gameObject.SetActive(i == (int)direction);
		}
	}

	private void SetPreferredPopupSize(float width)
	{
		if (textLayoutElement != null)
		{
			textLayoutElement.preferredWidth = width;
		}
	}
	
	/// <summary>
	/// Ignores touches while a close is pending, and touches while the popup is closed.
	/// </summary>
	private void OnFingerDown(LeanFinger finger)
	{
        if(closeCoroutine != null)
        {
            return;
        }

        if(Popup.activeSelf)
        {
            closeCoroutine = StartCoroutine(HidePopup());
        }
	}

	private IEnumerator HidePopup()
	{
		canClose = true;
		
		yield return new WaitForSeconds(0.25f);

		if (canClose)
		{
		    UIUtil.ShowHideUiElement("popup_info", false);
		}

        closeCoroutine = null;
	}
}
