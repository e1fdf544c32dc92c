/// <summary>
/// Sixteen effect kinds numbered 0 to 15 in declaration order, none with an explicit value.
/// </summary>
public enum WorldVFXType {
	PatientHeal,
	SmokePoof,
	StarPoof,
	StarBurstGreen,
	StarBlueBlast,
	DeathSmokePoof,
	PatientBoosterPositive,
	PatientBoosterNegative,
	WorldSpriteUp,
	FireworksLarge,
	WorldHealthUp,
	WorldHappinessUp,
	WorldExpStringUp,
	WorldMoneyStringUp,
	WorldReputationUp,
	WorldEnergyLossUp
}
