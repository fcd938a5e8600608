/*
 * Runs the shooter: the cannon sprite and its firing effect, the bubble counter labels, the queue
 * of upcoming bubbles and the bear that previews the next one. init builds the visuals, the
 * counters and the bear. getNormalBubble then draws new bubbles into _bubbleQueue through
 * createBubble, and setCurrentBubble moves the front one into the static CURRENT_BUBBLE and tells
 * the bear the following type. The statics REMAIN_BUBBLES, EXTRA_BUBBLE, INIT and SWITCH_LOCK are
 * shared with other code and decide whether more bubbles are made and whether switching is
 * allowed. createBubble limits long same-colour runs and, in refill mode, draws from a shuffled
 * batch of ten.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using game.controls;
using game.define;
using game.data.models;

namespace game.view.objects 
{
    
	public class BubbleCannon
    {
		/// <summary>
		/// Shots left; the counter, the preview and switching all depend on it, and addBall raises
		/// it by one.
		/// </summary>
		public static int REMAIN_BUBBLES ;
		/// <summary>
		/// Bubble at the shoot point; setCurrentBubble replaces it with the front of _bubbleQueue.
		/// </summary>
		public static BaseBubble CURRENT_BUBBLE;
		private IStageObserver _observer;
		private GameObject _skin;
		
		/// <summary>
		/// Index handed to each new current bubble through setIndex.
		/// </summary>
		private int _currentIndex;
		
		private GameObject _nameText;
		
		private GameObject _bubbleSpot;
		private GameObject _bubblebg;
		
		/// <summary>
		/// Last rotation in degrees set by setRotaion; getCannonAngle truncates it to an int.
		/// </summary>
		public static float ANGLE;
		
		/// <summary>
		/// Upcoming bubbles; setCurrentBubble trims this to two entries before taking the front
		/// one.
		/// </summary>
		private List<BaseBubble> _bubbleQueue = new List<BaseBubble>();
		
		/// <summary>
		/// Length of the current same-colour run, paired with _bubbleColor below; createBubble uses
		/// both to cap runs at _max.
		/// </summary>
		private int _sameColor = 1;
		private string _bubbleColor = "0";
		
		/// <summary>
		/// Longest run allowed: with 4, the fifth same-colour bubble in a row is recoloured.
		/// </summary>
		private int _max = 4;
		public BaseBear _bear;
		
		private string _currentType = string.Empty;

		/// <summary>
		/// True while _refillQueue still holds seeded types; false makes the next refill draw seed
		/// ten more.
		/// </summary>
		private bool _refilled;

		private List<string> _refillQueue = new List<string>();

		// One generator for every draw: generators made in quick succession can share a seed.
		private static System.Random _rand = new System.Random();

		GameObject shoot_mc;
		tk2dAnimatedSprite anim;
		/// <summary>
		/// Extra shots from the shop, shown as (+n) beside the counter.
		/// </summary>
		public static int EXTRA_BUBBLE ;
		public GameObject extraBubcnt;
		public int zone;
		/// <summary>
		/// True until the first getNormalBubble draw, which then makes two bubbles instead of one.
		/// </summary>
		public  static bool INIT = true;
		/// <summary>
		/// Blocks switchBubble; init clears it, and showBear sets it when fewer than two shots
		/// remain.
		/// </summary>
		public static bool SWITCH_LOCK = true;
        public BubbleCannon()
        {
        }

		
		/// <summary>
		/// Sets up the sprites, finds the UI labels by name and resets the queue and flags; it must
		/// run before getNormalBubble, which relies on the bear and the labels.
		/// </summary>
		public void init(tk2dSpriteCollectionData data, IStageObserver stageObserver, int quantity, int _zone, GameObject skin)
		{ 
			t_util.D_LOG("bubble cannon init");
			this.zone = _zone;
			this._bubblebg = t_util.LoadSprite(0,"cannon_02");
			t_util.setSprPosition(this._bubblebg, 316, 538,0.5f);

			this._skin = t_util.LoadSprite(0,	"cannon_01");
			t_util.setSprPosition(this._skin, Config.BUBBLE_SHOOT_POINT.x, Config.BUBBLE_SHOOT_POINT.y, 1.5f);
			shoot_mc = t_util.LoadAnimatedSprite("stage_ani");
			anim = shoot_mc.GetComponent<tk2dAnimatedSprite>();
			t_util.setSprPosition(shoot_mc, Config.BUBBLE_SHOOT_POINT.x, Config.BUBBLE_SHOOT_POINT.y-70f, 1.6f);
			// The firing effect is parented to the cannon so it turns with setRotaion.
			shoot_mc.transform.parent = this._skin.transform;
			shoot_mc.SetActive(false);
			GameStage.bnbcnt_text = GameObject.Find("bubble_count");
			GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = string.Empty;
			this.extraBubcnt = GameObject.Find("bubble_5more");
			this.extraBubcnt.GetComponentInChildren<UILabel>().text = string.Empty;
			
			this._nameText = GameObject.Find("mg_item_txt");
			this._nameText.SetActive(false);
			this._observer = stageObserver;
			REMAIN_BUBBLES = quantity;


			// EXTRA_BUBBLE takes the shop amount only when shop bubbles are on; otherwise it keeps
			// whatever static value it already held.
			if(game.define.SHOP.SHOP_BUBBLES_ON)
			{
				EXTRA_BUBBLE = game.define.SHOP.SHOP_JAR_BUBBLES;
			}

			this._bubbleQueue.Clear();
		
			INIT = true;
			SWITCH_LOCK = false;
			_sameColor = 0;
		
			// With extras, the counter shows the count plus (+n); without them, the extra label is
			// hidden and removed and the counter moves to (0, -0.83).
			if(EXTRA_BUBBLE >0)
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = REMAIN_BUBBLES.ToString();
				this.extraBubcnt.GetComponentInChildren<UILabel>().text = "(+"+EXTRA_BUBBLE.ToString()+")";
			}
			else
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = REMAIN_BUBBLES.ToString();
				GameStage.bnbcnt_text.transform.position = new Vector3(0f,-0.83f,0f);
				this.extraBubcnt.SetActive(false);
				t_util.RemoveSprite(this.extraBubcnt);
			}
			
			// A new bear is created on each init; setCurrentBubble and showBear rely on it.
			this._bear = new BaseBear();
			
			this._bear.setBear();
			
		}
		/// <summary>
		/// Grants one extra shot and turns the current bubble into the given type; the counter, the
		/// preview and the lock refresh through setBubbleAmount.
		/// </summary>
		public void addBall(string type)
		{
			Debug.Log("addball :" +type);
			REMAIN_BUBBLES++;
			setBubbleAmount(BubbleCannon.REMAIN_BUBBLES);
			BubbleCannon.CURRENT_BUBBLE.changeType(type);
		}
		
		/// <summary>
		/// Rotates the cannon about z and records the angle in the static ANGLE.
		/// </summary>
		public void setRotaion(float __angle)
		{
			Quaternion tr = Quaternion.Euler(0f,0f,__angle);
			this._skin.transform.rotation = tr;
			BubbleCannon.ANGLE = __angle;
		}
		
		public int getCannonAngle()
		{

			return (int)BubbleCannon.ANGLE;
		}
		
		/// <summary>
		/// On the first call, with INIT set, it makes two bubbles, the current one and the next;
		/// later calls make one to refill the queue. At the start, the queue gets two,
		/// setCurrentBubble takes one, and the other becomes the bear's preview. With
		/// REMAIN_BUBBLES at 0 nothing is drawn, but setCurrentBubble still runs.
		/// </summary>
		public void getNormalBubble(int idx)
		{
			// Clearing the magic-ball name turns MAGIC_BALL_ON off before a normal bubble is
			// loaded.
			this.setMagicBall(string.Empty);

			if(REMAIN_BUBBLES > 0)
			{
				_currentIndex = idx;
				
				if(INIT)
				{
					this.createBubble();
				}
				
				
				if(REMAIN_BUBBLES < 1)
				{
					SWITCH_LOCK = true;
				}else
				{
					this.createBubble();
				}

				INIT = false;
			}
			
			this.setCurrentBubble(false);
			
			
		}
		
		/// <summary>
		/// When BUBBLE_COLORS is empty it falls back to the unlocked list, then picks a random
		/// index into it.
		/// </summary>
		private void createBubble()
		{
			
			if(BubbleContainer.BUBBLE_COLORS.Count < 1)
			{
				BubbleContainer.BUBBLE_COLORS = BubbleContainer.UNLCOK_BUBBLES;
			}
			int idx = _rand.Next(0, BubbleContainer.BUBBLE_COLORS.Count);
			
			if(idx == -1)
			{
				SWITCH_LOCK = true;
				return;
			}
			
			string _type = BubbleContainer.BUBBLE_COLORS[idx];
			
			
			// In refill mode, 10 types are seeded: each listed colour once, then random picks up
			// to 10. With 3 colours that is the 3 plus 7 random. Each draw reshuffles and takes
			// the front entry; once all 10 are taken, 10 more are seeded.
			if(GameStage.IS_REFILL)
			{
				if(!this._refilled)
				{
					// With more than 10 colours, only the first 10 are seeded.
					for(int i = 0; i < 10; i++)
					{
						if(i < BubbleContainer.BUBBLE_COLORS.Count)
						{
							_refillQueue.Add(BubbleContainer.BUBBLE_COLORS[i]);
						}else
						{
							idx = _rand.Next(0, BubbleContainer.BUBBLE_COLORS.Count);
							_type = BubbleContainer.BUBBLE_COLORS[idx];
							this._refillQueue.Add(_type);
						}
					}
				}
				_refillQueue = shuffle(_refillQueue);
				_type = _refillQueue[0];
				_refillQueue.RemoveAt(0);
				this._refilled = _refillQueue.Count > 0;

			}
			
			
			
			// The model comes from BubbleSkinFactory for the chosen type, and changeType then
			// applies it.
			BaseBubble _bubble = new BaseBubble(this._observer);
			_bubble.setModel(BubbleSkinFactory.getInstance().getModel(_type));
			_bubble.changeType(_type);
			
			_bubbleQueue.Add(_bubble);
			
			// Run counting: with _max at 4, the fifth same-colour bubble in a row is recoloured by
			// getNewType, which restarts the run at 1; with a single colour no recolouring
			// happens.
			if(_type == this._bubbleColor)
			{
				_sameColor ++;
				
				
				if(_sameColor > this._max)
				{
					if(BubbleContainer.BUBBLE_COLORS.Count > 1)
					{
						this.getNewType(_bubble);
					}
				}
				
			}else
			{
				this._bubbleColor = _type;
				this._sameColor = 1;
			}

		}
		
		/// <summary>
		/// Builds a new list by moving random entries out of the input until it is empty, so the
		/// list passed in ends up empty and the caller must use the returned one.
		/// </summary>
		private List<string> shuffle(List<string> __types)
		{
			List<string> nArr = new List<string>();
			while(__types.Count > 0)
			{
				int idx = _rand.Next(0, __types.Count);
				if(__types[idx] != null)
				{
					nArr.Add(__types[idx]);
					__types.RemoveAt(idx);
				}
			}
			return nArr;
		}
		
		
		/// <summary>
		/// Locks switching and builds one bubble per remaining shot, each drawn from the unlocked
		/// types and worth Config.REMAIN_POINT; for example, 3 shots left gives 3 bubbles. None of
		/// them is added to the queue.
		/// </summary>
		public List<BaseBubble> getRemainBubbles()
		{
			t_util.D_LOG("BubbleCannon.getRemainBubbles ------------------");
			t_util.D_LOG("REMAIN_BUBBLES : "+REMAIN_BUBBLES);
			SWITCH_LOCK = true;

			List<BaseBubble> arr = new List<BaseBubble>();
			int i = 0;
			int bubbleAmount = BubbleCannon.REMAIN_BUBBLES;
			
			for(i=0;i< bubbleAmount;i++)
			{
				
				t_util.D_LOG("rand");
				int idx = _rand.Next(0, BubbleContainer.UNLCOK_BUBBLES.Count);
				string _type = BubbleContainer.UNLCOK_BUBBLES[idx];

				BaseBubble _bubble = new BaseBubble(this._observer);
				_bubble.score = Config.REMAIN_POINT;
				_bubble.setModel(BubbleSkinFactory.getInstance().getModel(_type));

				_bubble.changeType(_type);
				arr.Add(_bubble);
			} 
			
			return arr;
		}

		/// <summary>
		/// Picks a type other than the bubble's own; createBubble calls this only with at least two
		/// colours, so others keeps at least one entry.
		/// </summary>
		private void getNewType(BaseBubble bubble)
		{
			t_util.D_LOG("getNewType");
			List<string> others = new List<string>(BubbleContainer.BUBBLE_COLORS);
			others.Remove(bubble.type);
			string _type = others[_rand.Next(0, others.Count)];
			bubble.setModel(BubbleSkinFactory.getInstance().getModel(_type));
			bubble.changeType(_type);
			this._bubbleColor = _type;
			this._sameColor = 1;
		}
		
		public BaseBear getBear()
		{
			return this._bear;
		}
		
		/// <summary>
		/// Negative counts display as 0.
		/// </summary>
		public void setBubbleCount(int __count)
		{
			if(__count <0)
			{
				if(GameStage.bnbcnt_text != null)
				{
					GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = "0";
				}
			}
			else
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = __count.ToString();
			}
			
		}
		
		/// <summary>
		/// On a switch, the old current bubble joins the back of the queue; the queue is then
		/// trimmed and its front becomes current. For example, with current A and queue [B], a
		/// switch gives [B, A], B becomes current and the bear shows A.
		/// </summary>
		private void setCurrentBubble(bool isSwitch)
		{
			if(isSwitch)
			{
				t_SoundManager.playEff(SOUND_TYPE.BUBBLE_CHANGE);
				if(REMAIN_BUBBLES > 0)
				{
					this._bubbleQueue.Add(BubbleCannon.CURRENT_BUBBLE);
				}
			}
			else
			{
				this.showBear(true);
				
			}
			
			// Only the first two entries are kept, and each call drops at most one surplus entry.
			if(this._bubbleQueue.Count > 2)
			{
				this._bubbleQueue.RemoveAt(2);
			}
			
			if(REMAIN_BUBBLES > 0)
			{
				if(CURRENT_BUBBLE != null)
				{
					t_util.setSprIdx(CURRENT_BUBBLE.spr,0);
				}

				BubbleCannon.CURRENT_BUBBLE = _bubbleQueue[0];
				
				this._bubbleQueue.RemoveAt(0);
				
				BubbleCannon.CURRENT_BUBBLE.setIndex(_currentIndex);
				
				
				
				if(this._bubbleQueue.Count >0 && this._bear.getBubbleShow())
				{
					this._bear.setBubbleType(_bubbleQueue[0].type);
				}
				
				BubbleCannon.CURRENT_BUBBLE.setBPosition(Config.BUBBLE_SHOOT_POINT.x, Config.BUBBLE_SHOOT_POINT.y);
				
			}
			// _currentType tracks the current bubble even when no new bubble was taken.
			if(CURRENT_BUBBLE != null)
			{
				this._currentType = CURRENT_BUBBLE.getType();
			}
			
			
		}
		
		public List<BaseBubble> getCurrentBubbles()
		{
			return this._bubbleQueue;
		}
		
		/// <summary>
		/// Swaps the recorded current type with the next queued one and shows the old current type
		/// in the bear.
		/// </summary>
		private void switchMagicBall()
		{
			if(this._currentType == null ) return;
			if(this._bubbleQueue.Count> 0 )
			{
				string t_type = this._currentType;
				this._currentType = this._bubbleQueue[0].getType();
				this._bear.setBubbleType(t_type);
			}
		}
		
		/// <summary>
		/// An empty name turns magic-ball mode off; any other name turns it on and shows the name
		/// label, whose text is set only for the listed codes.
		/// </summary>
		public void setMagicBall(string __name)
		{
			
			if(__name == string.Empty)
			{
				GAME_STATE.MAGIC_BALL_ON = false;
			}else
			{
				GAME_STATE.MAGIC_BALL_ON = true;
				this._nameText.SetActive(true);
				switch(__name)
				{
					case "S1":
					this._nameText.GetComponentInChildren<UILabel>().text = "Bomb Bubble";
					break;
					case "S2":
					this._nameText.GetComponentInChildren<UILabel>().text = "Right Diagonal Bubble";
					break;
					case "S3":
					this._nameText.GetComponentInChildren<UILabel>().text = "Left Diagonal Bubble";
					break;
					case "S4":
					this._nameText.GetComponentInChildren<UILabel>().text = "Rainbow Bubble";
					break;
					case "S5":
					this._nameText.GetComponentInChildren<UILabel>().text = "Cure Bubble";
					break;
					case "S6":
					this._nameText.GetComponentInChildren<UILabel>().text = "Scroll Bubble";
					break;
					case "S7":
					this._nameText.GetComponentInChildren<UILabel>().text = "Lighting Bubble";
					break;
					case "S8":
					this._nameText.GetComponentInChildren<UILabel>().text = "Horizontal Bubble";
					break;
					case "S10":
					this._nameText.GetComponentInChildren<UILabel>().text = "Thunder Bubble";
					break;
					case "S9":
					this._nameText.GetComponentInChildren<UILabel>().text = "Fireball";
					break;
					case "S11":
					this._nameText.GetComponentInChildren<UILabel>().text = "Peg Bubble";
					break;
					case "S14":
					this._nameText.GetComponentInChildren<UILabel>().text = "Net Bubble";
					break;
				}
				
			}
			
			
		}
		
		/// <summary>
		/// With fewer than two shots there is no next bubble to preview, so the preview is hidden
		/// and switching is locked; for example, 1 shot left hides it and 2 shows it.
		/// </summary>
		public void showBear(bool __bool)
		{
			if(this._bear == null) return;
			if(__bool)
			{
				if(REMAIN_BUBBLES < 2)
				{
					this._bear.hideBubble();
					SWITCH_LOCK = true;
				}else
				{
					
					this._bear.showBubble();
					SWITCH_LOCK = false;
				}
				
			}else
			{
				this._bear.hideBubble();
			}
		}
		
		/// <summary>
		/// A count of 0 or more is shown directly, while a negative one redraws from REMAIN_BUBBLES
		/// together with the extra label. The preview and lock then refresh, and the counter colour
		/// changes once fewer than 6 shots remain.
		/// </summary>
		public void setBubbleAmount(int __amount)
		{
			
			if(__amount >-1)
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = __amount.ToString();
			}else
			{
				if(EXTRA_BUBBLE >0)
				{
					GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = REMAIN_BUBBLES.ToString();
					this.extraBubcnt.GetComponentInChildren<UILabel>().text = "(+"+EXTRA_BUBBLE.ToString()+")";
				}
				else
				{
					GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().text = REMAIN_BUBBLES.ToString();
					
					if(game.define.SHOP.SHOP_BUBBLES_ON)
					{
						GameStage.bnbcnt_text.transform.position = new Vector3(0f,-0.83f,0f);
						this.extraBubcnt.GetComponentInChildren<UILabel>().text = null;
					}
				}
			}
			
			this.showBear(true);
			
			
			if(REMAIN_BUBBLES < 6)
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().color = new Color(255f,0f,0f,1f);
			}
			else
			{
				GameStage.bnbcnt_text.GetComponentInChildren<UILabel>().color = new Color(255f,255f,255f,1f);
			}
			
			
		}
		
		public void checkRemainType()
		{
			
		}

		/// <summary>
		/// Shows the firing effect and plays it once, and fire_complete hides it again; the
		/// magic-ball name label is hidden on each shot.
		/// </summary>
		public void fire()
		{
			this.shoot_mc.SetActive(true);
			anim.Play("cannoneffect");
			anim.animationCompleteDelegate = this.fire_complete;
			t_SoundManager.playEff(SOUND_TYPE.SHOOT_CANNON);
			this._nameText.SetActive(false);
		}
		
		void fire_complete(tk2dAnimatedSprite anim, int id)
		{
			this.shoot_mc.SetActive(false);
		}
		/// <summary>
		/// Ignored while IGNORE_SPACE_KEY is set. Under the game-wide lock the bear plays its input
		/// animation as feedback, but either lock, or an active magic ball, blocks the swap.
		/// </summary>
		public void switchBubble()
		{
			if(GAME_STATE.IGNORE_SPACE_KEY) return;
		
			if(GAME_STATE.SWITCH_LOCK)
			{
				_bear.playInput();
			}
			
			if(GAME_STATE.SWITCH_LOCK || SWITCH_LOCK) return;
			if(GAME_STATE.MAGIC_BALL_ON)
			{
				// 일단 스위치버튼을 눌러서 마법구슬을 일반구슬로 바꾸지 못함
				
			}else
			{
				
				this.setCurrentBubble(true);
			}
		}
		
		/// <summary>
		/// Removes both counter labels.
		/// </summary>
		public void removeText()
		{
			t_util.RemoveSprite(this.extraBubcnt);
			t_util.RemoveSprite(GameStage.bnbcnt_text);
		}
		
		
		
		public void destroy()
		{
		}
		
		public void shakeCannon(bool __bool)
		{
		}
	}
}
