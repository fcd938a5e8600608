using System.Collections.Generic;

namespace game.controls
{
	/// <summary>
	/// BUBBLE_COLORS are the stage's colours and may be empty; UNLCOK_BUBBLES are the unlocked
	/// colours and never empty.
	/// </summary>
	public class BubbleContainer
	{
		public static List<string> BUBBLE_COLORS = new List<string>();
		public static List<string> UNLCOK_BUBBLES = new List<string>(new string[] { "0", "1", "2", "3" });
	}
}
