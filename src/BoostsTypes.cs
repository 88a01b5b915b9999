/// <summary>
/// Names four boost kinds, numbered from zero in declaration order.
/// </summary>
public enum BoostsTypes
{
	HealthBoost,
	ShieldBoost,
	GrinchAwayBoost,
	FlyBoost
}
