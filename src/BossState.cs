/// <summary>
/// What the boss is doing: idle while it is not yet in the round (made, before its first frame),
/// then standing in the round, being hit, or dead.
/// </summary>
public enum BossState
{
	idle,
	standing,
	hit,
	dead
}
