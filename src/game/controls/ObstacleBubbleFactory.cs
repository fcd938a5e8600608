namespace game.controls
{
	/// <summary>
	/// Named by o_object only.
	/// </summary>
	public class ObstacleBubbleFactory
	{
	}
}
