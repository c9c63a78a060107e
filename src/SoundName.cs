/// <summary>
/// The game's sounds, each paired with an AudioSource in SoundManager's list.
/// </summary>
public enum SoundName
{
    Start,
    Tap,
    Correct,
    Wrong,
    Draw
}
