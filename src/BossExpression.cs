/// <summary>
/// Expression shown on the boss's face.
/// </summary>
public enum BossExpression
{
	UNKNOWN,
	Normal,
	Happy,
	Angry,
	Sad,
	Surprised,
	Taunt,
	Dizzy,
	Dead,
	Puke,
	Rage,
	Laugh,
	Dazzled,
	Hmm,
	Possessed,
	DumbDumb,
	Ehehe,
	Ouch,
	Chew,
	Flattened_A,
	Flattened_B
}
