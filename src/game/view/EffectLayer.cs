namespace game.view
{
	/// <summary>
	/// Named by m_object and o_object only.
	/// </summary>
	public class EffectLayer
	{
	}
}
