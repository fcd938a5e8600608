/*
 * Drives the bear figure beside the cannon and the small preview of the next bubble it holds.
 * setBear must run first: it builds the body and hand sprites from the same animated sprite
 * collection and caches their animators, which every later play call uses. setBubbleType and
 * setBubbleType2 rebuild the preview through BubbleSkinFactory whenever the next type changes.
 * Each rebuild keeps a hidden preview hidden and re-attaches a cover while bCover is set, and
 * setCover toggles that flag. hideBubble and showBubble gate rebuilding through bshowb, and
 * playWin and playLose remove the hand sprite before switching the body to an ending clip.
 */
using UnityEngine;
using SmoothMoves;
using game.data.models;
using game.controls;
using game.define;

namespace game.view
{
    public class BaseBear
    {
		/// <summary>
		/// Body sprite; anim is its animator, and the input check, win and lose clips all act on
		/// it.
		/// </summary>
		private GameObject _skin;
		private tk2dAnimatedSprite anim;
		private tk2dAnimatedSprite anim2;
		/// <summary>
		/// Hand sprite, placed at depth 2 in front of the body; playWin and playLose remove it and
		/// null anim2.
		/// </summary>
		private GameObject _skin2;
		private GameObject bubblePoint_mc;
		/// <summary>
		/// Preview bubble built by BubbleSkinFactory; null before the first setBubbleType and again
		/// after hideBubble.
		/// </summary>
		private GameObject _bubble_mc;
		private string type;
		/// <summary>
		/// Set by setCover with a non-null type; while true, every preview rebuild loads a fresh
		/// cover.
		/// </summary>
		private bool bCover;

		private bool bshowBubinit;
		/// <summary>
		/// Cover prefab parented to the preview's transform, so it moves with the preview during
		/// its tweens.
		/// </summary>
		private GameObject bub_cover;
		/// <summary>
		/// Gate for building previews; hideBubble clears it, while setBear and showBubble set it.
		/// </summary>
		private bool bshowb = true;

		/// <summary>
		/// Applied to the body, the hand and every preview: x and y scale are multiplied by 0.85
		/// and z is kept, so a scale of 1.0 becomes 0.85.
		/// </summary>
		private float bearScale = 0.85f;
		
		public BaseBear()
	    {
			
	    }
		/// <summary>
		/// Must run before anything that touches anim or anim2. Both sprites load from stage_ani
		/// and differ only in position, depth and the clip they play.
		/// </summary>
		public void setBear()
		{
			t_util.D_LOG("setBear");
			// HOTween is initialised here because setBubbleType tweens the preview.
			Holoville.HOTween.HOTween.Init(true,true,true);
			bshowb = true;
			this._bubble_mc = null;
			this._skin   = t_util.LoadAnimatedSprite("stage_ani");
			this._skin2   = t_util.LoadAnimatedSprite("stage_ani");
			t_util.setSprPosition(this._skin, 530.6f, 503.3f,1f);
			t_util.setSprPosition(this._skin2, 556.6f, 553.3f,2f);
			this._skin.transform.localScale = new Vector3(this._skin.transform.localScale.x * bearScale, this._skin.transform.localScale.y * bearScale, this._skin.transform.localScale.z);
			this._skin2.transform.localScale = new Vector3(this._skin2.transform.localScale.x * bearScale, this._skin2.transform.localScale.y * bearScale, this._skin2.transform.localScale.z);
			anim = _skin.GetComponent<tk2dAnimatedSprite>();
			anim2 = _skin2.GetComponent<tk2dAnimatedSprite>();
			anim.Play("bearInputBody");
			anim2.Play("bearInputHand");
		}

		/// <summary>
		/// Rebuilds the preview for the new type. While bCover is set, a fresh cover takes the old
		/// one's place each time.
		/// </summary>
		public void setBubbleType(string __type)
	    {
			this.type = __type;
			if(this.bshowb)
			{
				// The preview is replaced by one of the new type; a hidden one stays hidden.
				bool hidden = this._bubble_mc != null && !this._bubble_mc.activeSelf;
				if(this._bubble_mc !=null)
				{
					t_util.RemoveSprite(this._bubble_mc);
					this._bubble_mc = null;
				}
				// Always true at this point, since the block above nulls the field; the new skin
				// goes to (564.6, 576.3) at depth 2 and is shrunk by bearScale.
				if(this._bubble_mc ==null)
				{
					this._bubble_mc = BubbleSkinFactory.getInstance().getSkin(this.type,564.6f,576.3f,2f);
					this._bubble_mc.transform.localScale = new Vector3(this._bubble_mc.transform.localScale.x * bearScale, this._bubble_mc.transform.localScale.y*bearScale, this._bubble_mc.transform.localScale.z);
					this._bubble_mc.SetActive(!hidden);
				}
				if(this.bCover)
				{
					// The previous cover is removed before a new one loads, so bub_cover holds
					// only the latest one.
					t_util.RemoveSprite(this.bub_cover);
					this.bub_cover = t_util.LoadSmPrefab("sm_dung_skin");
					// A z of -2 puts the cover in front of the preview; CrossFade followed at once
					// by Stop starts the dung-skin clip and halts it.
					this.bub_cover.transform.position = new Vector3(this._bubble_mc.transform.position.x,this._bubble_mc.transform.position.y,-2);
					this.bub_cover.transform.parent = this._bubble_mc.transform;
					BoneAnimation ani = bub_cover.GetComponent<BoneAnimation>();
					ani.CrossFade("obs15_dung_skin");
					ani.Stop();
				}
			}

			// In MAIN a visible preview is nudged by (-90, 5), scaled and relative, over 0.2s;
			// moveBubAni then moves it back by the opposite offset.
			if(GameStage._state == GAME_STATE.MAIN)
			{
				if(this._bubble_mc !=null && this._bubble_mc.activeSelf)
				{
					Holoville.HOTween.HOTween.To (this._bubble_mc.transform, 0.2f, new Holoville.HOTween.TweenParms ().Prop ("position", new Vector3(-90f*CONST_VALUE.SCALE_X,  (5f)*CONST_VALUE.SCALE_Y, 0f),true).OnComplete(this.moveBubAni));
				}
			}
			else
			{
				// Outside MAIN the first preview that exists is hidden once; bshowBubinit keeps this
				// from repeating.
				if(!this.bshowBubinit && this._bubble_mc != null)
				{
					this.bshowBubinit = true;
					this._bubble_mc.SetActive(false);
				}
			}
			// The input animation replays on every type change, even when bshowb blocks the
			// rebuild.
			playInput();
	    }

		/// <summary>
		/// Same rebuild as setBubbleType, but with no MAIN tween, no first-time hiding and no input
		/// animation.
		/// </summary>
		public void setBubbleType2(string __type)
		{
			this.type = __type;
			
			if(this.bshowb)
			{
				bool hidden = this._bubble_mc != null && !this._bubble_mc.activeSelf;
				if(this._bubble_mc !=null)
				{
					t_util.RemoveSprite(this._bubble_mc);
					this._bubble_mc = null;
				}
				if(this._bubble_mc ==null)
				{
					this._bubble_mc = BubbleSkinFactory.getInstance().getSkin(this.type,564.6f,576.3f,2f);
					this._bubble_mc.transform.localScale = new Vector3(this._bubble_mc.transform.localScale.x * bearScale, this._bubble_mc.transform.localScale.y*bearScale, this._bubble_mc.transform.localScale.z);
					this._bubble_mc.SetActive(!hidden);
				}
				if(this.bCover)
				{
					t_util.RemoveSprite(this.bub_cover);
					this.bub_cover = t_util.LoadSmPrefab("sm_dung_skin");
					this.bub_cover.transform.position = new Vector3(this._bubble_mc.transform.position.x,this._bubble_mc.transform.position.y,-2);
					this.bub_cover.transform.parent = this._bubble_mc.transform;
					BoneAnimation ani = bub_cover.GetComponent<BoneAnimation>();
					ani.CrossFade("obs15_dung_skin");
					ani.Stop();
				}
			}
		}

		/// <summary>
		/// Undoes the 0.2s nudge from setBubbleType with the opposite relative offset, so the
		/// preview ends where it started.
		/// </summary>
		private void moveBubAni()
		{
			Holoville.HOTween.HOTween.To (this._bubble_mc.transform, 0.2f, new Holoville.HOTween.TweenParms ().Prop ("position", new Vector3(90f*CONST_VALUE.SCALE_X,  (-5f)*CONST_VALUE.SCALE_Y, 0f),true));
		}

		private void bubbleBack()
		{

		}

		/// <summary>
		/// A non-null type turns the cover on and attaches one now if a preview exists. With no
		/// preview yet, the flag alone makes the next rebuild add the cover. A null type turns the
		/// cover off and destroys any existing cover.
		/// </summary>
		public void setCover(string __type)
	    {
			t_util.D_LOG("__type="+__type);
			if(__type != null)
			{
				this.bCover = true;
				if(this._bubble_mc !=null) 
				{
					t_util.RemoveSprite(this.bub_cover);
					this.bub_cover = t_util.LoadSmPrefab("sm_dung_skin");
					this.bub_cover.transform.position = new Vector3(this._bubble_mc.transform.position.x,this._bubble_mc.transform.position.y,-2);
					this.bub_cover.transform.parent = this._bubble_mc.transform;
					BoneAnimation ani = bub_cover.GetComponent<BoneAnimation>();
					ani.CrossFade("obs15_dung_skin");
					ani.Stop();
				}	
				
			}
			else
			{
				this.bCover = false;
				if(this.bub_cover != null)
				{
					GameObject.Destroy(this.bub_cover);
					this.bub_cover = null;
				}
			}
	    }

		/// <summary>
		/// Reports whether the body's input clip is still running.
		/// </summary>
		public bool bBearPlay()
		{
			return  anim.IsPlaying("bearInputBody");
		}
	    public void playInput()
	    {
			this.anim.Play("bearInputBody");
			this.anim2.Play("bearInputHand");
	    }

		/// <summary>
		/// Returns true in every case, so callers that test it decide only on their other
		/// conditions.
		/// </summary>
		public bool getBubbleShow()
		{
			return true;
		}
		/// <summary>
		/// The preview is hidden and removed, and bshowb false blocks building a new preview until
		/// showBubble runs.
		/// </summary>
		public void hideBubble()
		{
			if(this._bubble_mc != null) 
			{
				this._bubble_mc.SetActive(false);
				t_util.RemoveSprite(this._bubble_mc);
			}
			this._bubble_mc = null;
			this.bshowb = false;
		}
		/// <summary>
		/// Re-enables previews; after hideBubble the field is null, so nothing shows until the next
		/// setBubbleType builds one.
		/// </summary>
		public void showBubble()
		{
			this.bshowb = true;
			if(this._bubble_mc != null) 
			{
				this._bubble_mc.SetActive(true);
			}
		}

		/// <summary>
		/// Offsets the body by (0, -15), removes the hand and plays the win clip on the body alone.
		/// </summary>
		public void playWin()
		{
			t_util.setSprPositionApd(this._skin, 0, -15);
			this.anim2 = null;
			t_util.RemoveSprite( this._skin2);
			this._skin2 = null;
			this.anim.Play("bearwin");

		}
		/// <summary>
		/// Moves the body to (375, 445) at depth 40 and plays the clear clip; the hand sprite is
		/// left as it is.
		/// </summary>
		public void playWin2()
		{
			t_util.setSprPosition(this._skin, 375, 445, 40);
			this.anim.Play("bearclear");
			
		}
		/// <summary>
		/// Moves the body to (400, 449) at depth 20, removes the hand and plays the game-over clip.
		/// </summary>
		public void playLose()
		{

			t_util.setSprPosition(this._skin,400, 449, 20);
			this.anim2 = null;
			t_util.RemoveSprite( this._skin2);
			this._skin2 = null;
			this.anim.Play("beargameover");
		}
    }
}
