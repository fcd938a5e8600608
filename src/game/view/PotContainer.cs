namespace game.view
{
	/// <summary>
	/// Named by IBounceArea only.
	/// </summary>
	public class PotContainer
	{
	}
}
