/*
 * Floating number effect that shows a signed, colored amount with an icon for its stat. It flies
 * towards a target offset by 0.6 on each axis, then lingers for the caller's lifetime before the
 * base class reports it finished. Its motion and end test match the sprite particle, with a
 * stronger pull of 15 units per second squared.
 */
using TMPro;
using UnityEngine;

public class WorldParticleText : WorldParticle {

    public const int DefaultTextSize = 72;
    public const float DefaultScale = 1f;
    public const float DefaultLifetime = 0.5f;

    public Vector3 target;

    private TextMeshProUGUI particleText;
    private float gravityIntensity = 15f;
    private float targetTreshold = 0.05f;
    private Vector3 coinSpeed = Vector3.zero;

    private float lifetime;
    protected override float LifeTime {
        get { return this.lifetime; }
    }

    protected override void OnAwake() {
        base.OnAwake();
        if (particleText == null) {
            particleText = GetComponentInChildren<TextMeshProUGUI>();
        }
    }

    public void Init(WorldVFXType textType, int amount, Vector3 worldPos, float textScale, float lifetime) {
        // Stored before the base Init, because that Init reads LifeTime to arm the countdown.
        this.lifetime = lifetime;
        Init(textType, worldPos);
        target = worldPos + new Vector3(0.6f, 0.6f, 0.6f);

        // Negative amounts are red and zero or positive ones green, except money, which is always
        // light gold.
        string color = amount < 0 ? Constants.HexColorRed : Constants.HexColorGreen;

        if (ParticleType == WorldVFXType.WorldMoneyStringUp) {
            color = Constants.HexColorLightGold;
        }

        // Only positive amounts get a plus and negatives keep the minus from ToString, so 5 shows
        // "+5", -3 shows "-3" and 0 shows "0".
        string sign = amount <= 0 ? string.Empty : "+";
        string textWithNumber = UIUtil.GetColoredText(color, sign, Mathf.RoundToInt(amount).ToString());

        // Heart is the fallback icon for any type not listed below; happiness picks the up or down
        // icon by the sign of the amount.
        UIUtil.IconType iconType = UIUtil.IconType.Heart;
        if (ParticleType == WorldVFXType.WorldHappinessUp) {
            iconType = amount <= 0 ? UIUtil.IconType.SadFace : UIUtil.IconType.HappyFace;
        }
        else if (ParticleType == WorldVFXType.WorldEnergyLossUp) {
            iconType = UIUtil.IconType.Energy;
        }
        else if (ParticleType == WorldVFXType.WorldHealthUp) {
            iconType = UIUtil.IconType.RedCross;
        }
        else if (ParticleType == WorldVFXType.WorldExpStringUp) {
            iconType = UIUtil.IconType.Star;
        }

        // Money shows the number alone, with no icon.
        string textForDisplay = (ParticleType == WorldVFXType.WorldMoneyStringUp)
            ? textWithNumber
            : textWithNumber + UIUtil.GetInlineIcon(iconType);

        if (particleText != null) {
            particleText.text = textForDisplay;
            // Font size scales the default of 72, so textScale 1.5 gives 108.
            particleText.fontSize = textScale * DefaultTextSize;
        }

        coinSpeed = Vector3.zero;
        endedEffect = false;
    }

    protected override void Update() {
        base.Update();

        if (endedEffect == false) {
            transform.position += coinSpeed * Time.deltaTime;
            coinSpeed += gravityIntensity * (this.target - transform.position).normalized * Time.deltaTime;

            if (Vector3.Distance(target, transform.position) < targetTreshold || transform.position.y > target.y) {
                endedEffect = true;
            }
        }
    }
}
