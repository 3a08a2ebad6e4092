/// <summary>
/// What SoundManager remembers of a playing sound: its own volume, its clip's name and whether it loops.
/// </summary>
public class SoundChannel
{
	public float volume;
	public string clipName;
	public bool looped;
}
