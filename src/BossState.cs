/// <summary>
/// What the boss is doing: standing, being hit, or dead.
/// </summary>
public enum BossState
{
	idle,
	hit,
	dead
}
