namespace game.define
{
	/// <summary>
	/// World units per screen pixel.
	/// </summary>
	public class CONST_VALUE
	{
		public const float SCALE_X = 0.01f;
		public const float SCALE_Y = 0.01f;
	}
}
