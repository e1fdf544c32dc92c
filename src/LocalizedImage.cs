using UnityEngine;
using UnityEngine.UI;

public class LocalizedImage : MonoBehaviour
{
	[SerializeField]
	private Image TargetImage;
	[SerializeField]
	private LocalizedArtCode ArtCode;

	// Use this for initialization
	void Start () 
	{
		if (TargetImage == null)
		{
			TargetImage = GetComponent<Image>();
		}

		Sprite localizedSprite = ArtLocalizationManager.GetLocalizedSprite(ArtCode);

		// Replace the sprite if we found one
		if (localizedSprite != null && TargetImage != null)
		{
			TargetImage.sprite = localizedSprite;
		}
	}
}
