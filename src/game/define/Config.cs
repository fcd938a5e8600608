namespace game.define
{
	using UnityEngine;

	/// <summary>
	/// BUBBLE_SHOOT_POINT is where the cannon stands, in pixels; REMAIN_POINT is what each bonus
	/// bubble is worth.
	/// </summary>
	public class Config
	{
		public static Vector2 BUBBLE_SHOOT_POINT = new Vector2(316f, 538f);
		public static int REMAIN_POINT = 100;
	}
}
