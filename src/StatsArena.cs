/// <summary>
/// Holds arena progress for one session; H.GameStarted creates a fresh one.
/// </summary>
public class StatsArena
{
    public int waveLevel;
}
