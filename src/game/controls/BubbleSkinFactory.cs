using UnityEngine;
using game.data.models;

namespace game.controls
{
	/// <summary>
	/// Makes a bubble type's sprite, "bubble_" and the type, and its model.
	/// </summary>
	public class BubbleSkinFactory
	{
		private static BubbleSkinFactory __instance;

		public static BubbleSkinFactory getInstance()
		{
			if(__instance == null)
			{
				__instance = new BubbleSkinFactory();
			}
			return __instance;
		}

		public GameObject getSkin(string __type, float __x, float __y, float __z)
		{
			GameObject skin = t_util.LoadSprite(0, "bubble_" + __type);
			t_util.setSprPosition(skin, __x, __y, __z);
			return skin;
		}

		public BubbleModel getModel(string __type)
		{
			BubbleModel model = new BubbleModel();
			model.type = __type;
			return model;
		}
	}
}
