using UnityEngine;
using UnityEngine.U2D;

/// <summary>
///     AmbulanceAnimation class provides animation and content update functionality on ambulance sprite rendering
/// </summary>
public class AmbulanceAnimation : VehicleAnimation {
    /// <summary>
    ///     ambulanceSprite is a SpriteRenderer component used to display ambulance sprites dynamically
    /// </summary>
    [SerializeField] private SpriteRenderer ambulanceSprite;

    /// <summary>
    ///     ambulanceRightLight is a SpriteRenderer component used to display right light glow sprites (when sending an
    ///     ambulance for a special patient) dynamically
    /// </summary>
    [SerializeField] private SpriteRenderer ambulanceRightLight;

    /// <summary>
    ///     ambulanceEffectLeftLight is a SpriteRenderer component used to display left light glow sprites (when sending an
    ///     ambulance for a special patient) dynamically
    /// </summary>
    [SerializeField] private SpriteRenderer ambulanceLeftLight;

    /// <summary>
    ///     ambulanceRotation is used to represent ambulance at different translation angles. It is used to calculate proper
    ///     sprite index from the sprites list
    /// </summary>
    [SerializeField] private Transform ambulanceRotation;

    /// <summary>
    ///     animationAtlas detotes ambulance sprite atlas containing all ambulance sprites that should be active when performing
    ///     its task
    /// </summary>
    [SerializeField] private SpriteAtlas animationAtlas;

    /// <summary>
    ///     ambulanceGlowAtlas detotes atlas containing light glow sprites for the ambulance animation
    /// </summary>
    [SerializeField] private SpriteAtlas ambulanceGlowAtlas;

    /// <summary>
    ///     spriteStartName denotes ambulance animation sprite start name. Ambulance animation sprite names' all start with a
    ///     sequence 'amb_{number}' where number represents ambulance animation sprite index
    /// </summary>
    private const string spriteStartName = "amb_0";
    /// <summary>
    ///     rightGlowStartName denotes right ambulance animation light glow sprite start name. Ambulance animation's light glow
    ///     sprite names' all start with a sequence 'amb_{number}_glow_r' where number represents corresponding ambulance
    ///     animation sprite index
    /// </summary>
    private const string rightGlowStartName = "amb_{0}_glow_r";
    /// <summary>
    ///     leftGlowStartName denotes left ambulance animation light glow sprite start name. Ambulance animation's light glow
    ///     sprite names' all start with a sequence 'amb_{number}_glow_l' where number represents corresponding ambulance
    ///     animation sprite index
    /// </summary>
    private const string leftGlowStartName = "amb_{0}_glow_l";

    /// <summary>
    ///     ambulanceSprites denotes an array of ambulance sprites used to animate ambulance object while it's doing its job
    ///     with a special patient
    /// </summary>
    private Sprite[] ambulanceSprites;
    /// <summary>
    ///     rightGlowSprites denotes an array of ambulance light glow sprites used to animate ambulance light glow object while
    ///     it's doing its job with a special patient
    /// </summary>
    private Sprite[] rightGlowSprites;
    /// <summary>
    ///     leftGlowSprites denotes an array of ambulance light glow sprites used to animate ambulance light glow object while
    ///     it's doing its job with a special patient
    /// </summary>
    private Sprite[] leftGlowSprites;

    /// <summary>
    ///     rotationSectionDegrees denotes an int of degrees per ambulance orientation circle 'slice' for choosing the proper
    ///     sprite from the sprite arrays according to its current translation angle. Ambulance can have
    ///     only one specific rotation angle out of this circle slices count
    /// </summary>
    private int rotationSectionDegrees;
    /// <summary>
    ///     spriteCount denotes an int of total sprite array length. Set to a given ambulance sprite atlas sprite count
    /// </summary>
    private int spriteCount;

    /// <summary>
    ///     Initializes sprite count, rotation section size and sprite arrays
    /// </summary>
    private void Awake() {
        spriteCount = animationAtlas.spriteCount;
        rotationSectionDegrees = 360 / spriteCount;
        LoadSprites();
    }

    /// <summary>
    ///     Initializes sprite arrays by populating them with ambulance animation sprites
    /// </summary>
    private void LoadSprites() {
        ambulanceSprites = new Sprite[spriteCount];
        rightGlowSprites = new Sprite[spriteCount];
        leftGlowSprites = new Sprite[spriteCount];
        for (int i = 0; i < spriteCount; i++) {
            ambulanceSprites[i] = animationAtlas.GetSprite(spriteStartName + i);
            rightGlowSprites[i] = ambulanceGlowAtlas.GetSprite(string.Format(rightGlowStartName, i));
            leftGlowSprites[i] = ambulanceGlowAtlas.GetSprite(string.Format(leftGlowStartName, i));
        }
    }

    /// <summary>
    ///     Called once every frame. Updates ambulance and its light glow (when sending an ambulance for a special patient) sprites
    ///     on a sprite component changes
    /// </summary>
    private void Update() {
        SetSprites(GetSpritesIndex());
    }

    /// <summary>
    ///     Calculates a proper sprite array index according to current ambulance rotation.
    ///     Unity can distinguish a vector direction between range values [0.0f, 360.0f] and EulerAngle's z value
    ///     represents ambulance current rotation from top to bottom. According to Unity's convention, ambulance's
    ///     orientation starts 0.0f degrees at the top and rotates till reaching 360.0f degrees.
    /// </summary>
    /// <returns>An <see cref="int"/>, sprite array index.</returns>
    private int GetSpritesIndex() {
        var angle = ambulanceRotation.transform.rotation.eulerAngles.z;
        return Mathf.Clamp(Mathf.FloorToInt(angle / rotationSectionDegrees), 0, spriteCount - 1);
    }

    /// <summary>
    ///     Sets proper sprites for animating ambulance and its light glow
    /// </summary>
    private void SetSprites(int index) {
        ambulanceSprite.sprite = ambulanceSprites[index];
        ambulanceLeftLight.sprite = leftGlowSprites[index];
        ambulanceRightLight.sprite = rightGlowSprites[index];
    }

    /// <summary>
    ///     Toggles ambulance light glow SpriteRenderer visibility
    /// </summary>
    /// <param name="flag">A <see cref="bool"/>, determines whether to activate or deactivate ambulance light glow SpriteRenderer</param>
    protected override void ToggleChildAnimations(bool flag) {
        ambulanceRightLight.gameObject.SetActive(flag);
        ambulanceLeftLight.gameObject.SetActive(flag);
    }
}
