using System.Collections.Generic;
using UnityEngine;
using game.define;
using game.view.objects;

namespace game.view
{
	/// <summary>
	/// The stage, started by the engine: the cannon with its shots and the five honey pots in a row.
	/// The space key switches the cannon's bubbles.
	/// </summary>
	public class GameStage : MonoBehaviour
	{
		public static int _state;
		public static GameObject bnbcnt_text;
		public static bool IS_REFILL;

		public BubbleCannon _cannon;
		public List<BaseHoneyPot> _pots = new List<BaseHoneyPot>();

		void Start()
		{
			_state = GAME_STATE.MAIN;
			this._cannon = new BubbleCannon();
			this._cannon.init(null, null, 30, 0, null);
			this._cannon.getNormalBubble(1);
			string[] types = { "0,250", "1,500", "2,1000", "3,500", "4,250" };
			for(int i = 0; i < types.Length; i++)
			{
				BaseHoneyPot pot = new BaseHoneyPot(types[i]);
				pot.setHPosition(64f + i * 128f, 620f);
				this._pots.Add(pot);
			}
		}

		void Update()
		{
			if(Input.GetKeyDown(KeyCode.Space))
			{
				this._cannon.switchBubble();
			}
		}
	}
}
