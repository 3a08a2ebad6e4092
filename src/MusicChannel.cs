/// <summary>
/// What SoundManager remembers of a playing music track.
/// </summary>
public class MusicChannel
{
	public MusicEnum music;
	public bool looped;
}
