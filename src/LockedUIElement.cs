/*
 * Keeps a UI element in step with an unlock condition. Once Start registers it with the update
 * manager, each update step compares the current state with IsUnlocked and toggles only when they
 * differ. With ToggleButton set, the button stays visible and only its interactable flag follows
 * the lock. Otherwise the whole GameObject is shown or hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class LockedUIElement : MonoBehaviour, IUpdateableUIElement
{
	public bool ToggleButton;
	public int Priority;
	private Button Button;

	public abstract bool IsUnlocked();

	void Awake()
	{
		Button = GetComponentInChildren<Button>();
	}

	void Start()
	{
		UIUpdateManager.Instance.AddUpdateableElement(this);
	}

	public virtual void UpdateStep(float timeDelta)
	{
		RefreshToggle();
	}

	public void RefreshToggle()
	{
		bool isActive = IsActive();
		if (isActive != IsUnlocked())
		{
			Toggle();
		}
	}

	private bool IsActive()
	{
		if (ToggleButton)
		{
			return Button != null && Button.IsInteractable();
		}
		return gameObject.activeSelf;
	}

	private void Toggle()
	{
		if (ToggleButton)
		{
			if (Button != null)
			{
				Button.interactable = IsUnlocked();
			}
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
		}
		else
		{
			// In show/hide mode the button is made interactable again, so visibility alone marks
			// the lock.
			if (Button != null && !Button.interactable)
			{
				Button.interactable = true;
			}
			gameObject.SetActive(IsUnlocked());
		}
	}
}
