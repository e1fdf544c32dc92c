/*
 * Greys out a UI panel and restores it afterwards. The child images, TextMeshPro texts and buttons
 * are cached once, together with each image's original material and each text's original colour.
 * ToggleGray then swaps images to the shared grayscale material, recolours the text and can
 * disable the buttons. Turning grey off puts back exactly the cached originals.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GrayoutPanel : MonoBehaviour
{
	[SerializeField] private Color GrayTextColor = Color.gray;
	[SerializeField] private bool DisableButtons = true;
	
	/// <summary>
	/// Children are captured when Init runs, so anything added under the panel later is never
	/// greyed or restored.
	/// </summary>
	private Image[] images;
	private Material[] originalImageMaterials;
	private TextMeshProUGUI[] text;
	private Color[] originalTextColors;
	private Button[] buttons;
	private bool initialized;
	
	private void Awake()
	{
		Init();
	}

	private void Init()
	{
		// The flag makes Init safe to call from both Awake and ToggleGray without re-reading the
		// originals. Re-reading them while the panel is grey would store the grayscale state as
		// the originals.
		if (initialized)
		{
			return;
		}

		images = GetComponentsInChildren<Image>();
		originalImageMaterials = new Material[images.Length];
		for (int i = 0; i < images.Length; i++)
		{
			originalImageMaterials[i] = images[i].material;
		}

		text = GetComponentsInChildren<TextMeshProUGUI>();
		originalTextColors = new Color[text.Length];
		for (int i = 0; i < text.Length; i++)
		{
			originalTextColors[i] = text[i].color;
		}

		buttons = GetComponentsInChildren<Button>();

		initialized = true;
	}

	public void ToggleGray(bool gray)
	{
		// ToggleGray can be called before Awake has run, for example on an inactive object, so the
		// caches are filled lazily here.
		if (!initialized)
		{
			Init();
		}
		
		ToggleImages(gray);
		ToggleText(gray);
		ToggleButtons(gray);
	}
	
	private void ToggleImages(bool gray)
	{
		for (int i = 0; i < images.Length && i < originalImageMaterials.Length; i++)
		{
			images[i].material = gray ? ResourcesManager.Instance.GrayscaleMat : originalImageMaterials[i];
		}
	}

	private void ToggleText(bool gray)
	{
		for (int i = 0; i < text.Length && i < originalTextColors.Length; i++)
		{
			text[i].color = gray ? GrayTextColor : originalTextColors[i];
		}
	}

	private void ToggleButtons(bool gray)
	{
		// With DisableButtons off, only the visuals change and the buttons stay clickable.
		if (!DisableButtons)
		{
			return;
		}

		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].interactable = !gray;
		}
	}
}
