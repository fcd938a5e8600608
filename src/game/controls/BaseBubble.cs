using UnityEngine;
using game.data.models;
using game.view;

namespace game.controls
{
	/// <summary>
	/// One bubble: its type, score and sprite. The sprite stays hidden until setBPosition places it.
	/// </summary>
	public class BaseBubble
	{
		public string type;
		public int score;
		public GameObject spr;
		public BubbleModel model;
		public IStageObserver stage;
		private float _x;
		private float _y;

		public BaseBubble(IStageObserver __stage)
		{
			this.stage = __stage;
		}

		public void setModel(BubbleModel __model)
		{
			this.model = __model;
		}

		/// <summary>
		/// The new type's sprite takes the old one's place.
		/// </summary>
		public void changeType(string __type)
		{
			this.type = __type;
			bool placed = this.spr != null && this.spr.activeSelf;
			float z = this.spr != null ? this.spr.transform.position.z : 0f;
			t_util.RemoveSprite(this.spr);
			this.spr = BubbleSkinFactory.getInstance().getSkin(__type, this._x, this._y, z);
			this.spr.SetActive(placed);
		}

		public string getType()
		{
			return this.type;
		}

		/// <summary>
		/// The sprite's draw order.
		/// </summary>
		public void setIndex(int __idx)
		{
			t_util.setSprIdx(this.spr, __idx);
		}

		public void setBPosition(float __x, float __y)
		{
			this._x = __x;
			this._y = __y;
			t_util.setSprPosition(this.spr, __x, __y, this.spr.transform.position.z);
			this.spr.SetActive(true);
		}
	}
}
