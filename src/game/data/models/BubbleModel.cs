/*
 * Holds a bubble's type; BubbleSkinFactory.getModel fills it, BaseBubble.setModel keeps it.
 */
namespace game.data.models
{
	public class BubbleModel
	{
		public string type;
	}
}
