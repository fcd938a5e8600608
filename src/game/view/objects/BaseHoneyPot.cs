/*
 * Shows one scoring jar: its background sprite, a burst effect sprite and a rising score label.
 * The bucket type string picks the jar art, the effect offset, the effect clip and the label's
 * colour prefix. setHPosition places the jar and effect together, and playEffect starts the effect
 * and the score label. Each of those is guarded by its own flag until its animation or tween
 * finishes, and endScore removes the label and resets the stored score.
 */
namespace game.view.objects 
{
	using UnityEngine;
	using Holoville.HOTween;
	using game.define;

    public class BaseHoneyPot
    {   
       
		/// <summary>
		/// Bucket type string; both getSkin and showScore switch on it, and a type outside the
		/// listed cases leaves the jar sprite and label name unset.
		/// </summary>
		string _type;
        int _score;
		public GameObject _skin;
		/// <summary>
		/// True while the effect clip plays; it blocks a restart until aniStop or stopEffect clears
		/// it.
		/// </summary>
		bool _isPlay;
		/// <summary>
		/// True while a score label is rising; it blocks a second label until endScore runs.
		/// </summary>
		bool _isScore;
		GameObject eff_mc;
		tk2dAnimatedSprite anim;
		/// <summary>
		/// Offset of the effect from the jar, set per type in getSkin.
		/// </summary>
		Vector2 eff_v = new Vector2();
		string aniName = string.Empty;
		public float x;
		public float y;

        public BaseHoneyPot(string bucketType)
        {
			_type = bucketType;
			getSkin(bucketType);
			Holoville.HOTween.HOTween.Init(true,true,true);
        }
		
		/// <summary>
		/// Loads the effect sprite first, then the jar art for the type; for example, type "1,500"
		/// gives jar_02_bg, an effect offset of (-14, -40) and clip jarhoneypot02.
		/// </summary>
		private void getSkin(string type)
		{
			uint t_color = 0u;
			eff_mc = t_util.LoadAnimatedSprite("stage_ani");
			anim = eff_mc.GetComponent<tk2dAnimatedSprite>();
			switch(type)
			{
				case "0,250":
					this._skin = t_util.LoadSprite(0,"jar_01_bg");
					t_color = 0xfcbd01;
					eff_v.x = -12f;
					eff_v.y = -38f;
					aniName = "jarhoneypot03";
					break;
				case "1,500":
				
					this._skin = t_util.LoadSprite(0,"jar_02_bg");
					t_color = 0x39b4ef;
					eff_v.x = -14f;
					eff_v.y = -40f;
					aniName = "jarhoneypot02";
					break;
				case "2,1000":
					this._skin = t_util.LoadSprite(0,"jar_03_bg");
					t_color = 0xff33cc;
					eff_v.x = -16f;
					eff_v.y = -39f;
					aniName = "jarhoneypot01";
					break;
				case "3,500":
					this._skin = t_util.LoadSprite(0,"jar_04_bg");
					t_color = 0x39b4ef;
					eff_v.x = -16f;
					eff_v.y = -40f;
					aniName = "jarhoneypot02";
					break;
				case "4,250":
					this._skin = t_util.LoadSprite(0,"jar_05_bg");
					t_color = 0xfcbd01;
					eff_v.x = -12f;
					eff_v.y = -39f;
					aniName = "jarhoneypot03";
					break;

			}
			createTF(t_color);
		}
		public void setHPosition(float _x, float _y)
        {
			this.x = _x;
			this.y = _y;
			t_util.setSprPosition(this._skin, this.x, this.y,1);
			// For example, a jar at (100, 200) with type "0,250" puts the effect at (88, 162), at
			// depth 10 over the jar's depth 1.
			t_util.setSprPosition(this.eff_mc, this.x+this.eff_v.x, this.y+this.eff_v.y, 10);
        }
		/// <summary>
		/// Jar and effect shift by the same x, so they stay aligned; the score label follows x.
		/// </summary>
		public void setHPosition2(float _x)
		{
			this.x += _x;
			t_util.setSprPositionApd(this._skin, _x, 0,1);
			t_util.setSprPositionApd(this.eff_mc, _x, 0, 10);
		}
		void createTF(uint __color)
		{
		}
		
		void onComplete(Event e)
		{
			stopEffect();
		}
		
		public void setscore(int _value)
		{
			_score = _value;
		}

		public int getscore()
		{
			return _score;
		}

		/// <summary>
		/// The effect and the score are guarded separately, so a call while the effect runs can
		/// still start a score label, and the reverse.
		/// </summary>
		public void playEffect(int __addScore)
		{
			if(!this._isPlay)
			{
				this.eff_mc.SetActive(true);
				this._isPlay = true;
				this.anim.Play(aniName);
				// aniStop is registered as the completion callback, so the effect hides itself
				// when the clip ends.
				this.anim.animationCompleteDelegate = this.aniStop;
			}
			if(!this._isScore)
			{
				this.showScore(__addScore);
				this._isScore = true;
			}

		}
		
		void aniStop(tk2dAnimatedSprite anim, int id)
		{
			this._isPlay = false;
			anim.Stop();
			this.eff_mc.SetActive(false);
		}
		
		public void stopEffect()
		{
			this.eff_mc.SetActive(false);
			this._isPlay = false;
		}

		/// <summary>
		/// The label sprite name is a colour prefix plus the score; for example, type "2,1000" with
		/// 100 gives score_r_100 at (x+68, y-35).
		/// </summary>
		void showScore(int __score)
		{
			GameObject scoreMc = null;
			string scoreBg= null;
			float sx =0;
			switch(this._type)
			{
				case "0,250":
				scoreBg = "score_y_"+__score;
				sx = 76f;
				break;
				case "1,500":
				scoreBg = "score_b_"+__score;
				sx = 73f;
				break;
				case "2,1000":
				scoreBg = "score_r_"+__score;
				sx = 68f;
				break;
				case "3,500":
				scoreBg = "score_b_"+__score;
				sx = 72f;
				break;
				case "4,250":
				scoreBg = "score_y_"+__score;
				sx = 76f;
				break;
			}
			scoreMc = t_util.LoadSprite(0,scoreBg);
			t_util.setSprPosition(scoreMc, this.x+sx, this.y-35,9);
			
			// The label rises by 45 scaled units over 0.6s, and the label object is passed to
			// endScore as its first parameter.
			Holoville.HOTween.HOTween.To (scoreMc.transform, 0.6f, new Holoville.HOTween.TweenParms ().Prop ("position", new Vector3(0,  45f*CONST_VALUE.SCALE_Y, 0f),true).OnComplete(this.endScore, scoreMc));
		}
		/// <summary>
		/// Runs when the rise finishes: it removes the label it was given and clears both the score
		/// flag and the stored score.
		/// </summary>
		public void endScore(TweenEvent data)
		{
			GameObject t_mc = (GameObject)data.parms[0];
			t_util.RemoveSprite(t_mc);
			this._isScore = false;
			this._score = 0;
		}
    }
}
