namespace game.define
{
	/// <summary>
	/// The shop's bonus: when bought, SHOP_JAR_BUBBLES extra shots. It starts off.
	/// </summary>
	public class SHOP
	{
		public static bool SHOP_BUBBLES_ON;
		public static int SHOP_JAR_BUBBLES = 5;
	}
}
