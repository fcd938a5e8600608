namespace game.define
{
	/// <summary>
	/// The stage's states (GameStage._state), and the flags that the cannon's switch reads.
	/// IGNORE_SPACE_KEY turns off the space key that switches bubbles.
	/// </summary>
	public class GAME_STATE
	{
		public const int MAIN = 1;

		public static bool MAGIC_BALL_ON;
		public static bool IGNORE_SPACE_KEY;
		public static bool SWITCH_LOCK;
	}
}
