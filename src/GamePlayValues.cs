/// <summary>
/// The level's outcome, shared by the level scripts: HealthBar, TimeController and the bay scripts
/// raise a flag, UINController shows the matching panel and clears both when it leaves the level.
/// </summary>
public class GamePlayValues {
	public static bool isLevelFailed;
	public static bool isLevelCompleted;
}
