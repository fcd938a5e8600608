using UnityEngine;

namespace game.view
{
	/// <summary>
	/// The stage: its state, the shot count label and the refill mode.
	/// </summary>
	public class GameStage
	{
		public static int _state;
		public static GameObject bnbcnt_text;
		public static bool IS_REFILL;
	}
}
