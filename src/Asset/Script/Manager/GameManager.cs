public class GameManager
{
	public static bool gamePause = false;

	public static GameManager Instant
	{
		get
		{
			GameManager inst = null != instant ? instant : new GameManager ();
			instant = inst;
			return inst;
		}
		private set { instant = value; }
	}

	private static GameManager instant;
}
