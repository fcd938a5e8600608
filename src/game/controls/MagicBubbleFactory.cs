namespace game.controls
{
	/// <summary>
	/// Named by m_object only.
	/// </summary>
	public class MagicBubbleFactory
	{
	}
}
