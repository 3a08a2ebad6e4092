/// <summary>
/// Part of the boss body; the name is the clip prefix.
/// </summary>
public enum BodyPartType
{
	UNKNOWN,
	HEAD,
	BODY,
	LEFT_HAND,
	RIGHT_HAND,
	LEFT_LEG,
	RIGHT_LEG
}
