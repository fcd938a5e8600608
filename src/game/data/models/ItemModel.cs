namespace game.data.models
{
	/// <summary>
	/// A special-ball item; bubble_type is the special ball's type ("S1" ...).
	/// </summary>
	public class ItemModel
	{
		public string bubble_type;
	}
}
