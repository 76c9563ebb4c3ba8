/// <summary>
/// Lazily creates one shared GameManager the first time Instant is read; gamePause is a separate
/// static flag.
/// </summary>
public class GameManager
{
	public static bool gamePause = false;

	public static GameManager Instant
	{
		get
		{
			instant = null != instant ? instant : new GameManager ();
			return instant;
		}
		private set { instant = value; }
	}

	private static GameManager instant;
}
