/*
 * Checks the cannon that GameStage.Start builds: the starting layout, how shot colours are dealt,
 * the space-key swap and what blocks it, the shot-count labels, firing, special balls and the
 * bonus bubbles. BubbleCannon keeps CURRENT_BUBBLE, REMAIN_BUBBLES and SWITCH_LOCK as statics, and
 * BubbleContainer and GAME_STATE hold static colours and flags, so each step in a test sees what
 * the steps before it changed.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using game.controls;
using game.define;
using game.view;
using game.view.objects;

public class CannonTests
{
	[Fact]
	public void theStageStartsWithTheCannonCountBearBubblesAndJars()
	{
		GameStage stage = Stage.begin();

		// cannon_02 and cannon_01 both stand at the shoot point 316, 538, and cannon_01 carries no
		// effect sprite until it fires.
		Assert.Single(Stage.at("cannon_02", 316f, 538f));
		Assert.Single(Stage.at("cannon_01", Config.BUBBLE_SHOOT_POINT.x, Config.BUBBLE_SHOOT_POINT.y));
		Assert.Null(GameObject.Find("cannon_01").GetComponentInChildren<tk2dAnimatedSprite>());
		// The count starts at the 30 passed to init, and the bonus label is not found while
		// SHOP_BUBBLES_ON is off.
		Assert.Equal("30", Stage.label("bubble_count"));
		Assert.Null(GameObject.Find("bubble_5more"));
		Assert.True(Stage.at("stage_ani", 530.6f, 503.3f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("bearInputBody"));
		Assert.True(Stage.at("stage_ani", 556.6f, 553.3f)[0].GetComponent<tk2dAnimatedSprite>().IsPlaying("bearInputHand"));
		// The current bubble waits at the shoot point, and the next one, getCurrentBubbles()[0],
		// shows at the preview spot 564.6, 576.3.
		Assert.Contains(BubbleCannon.CURRENT_BUBBLE.spr, Stage.at(BubbleCannon.CURRENT_BUBBLE.spr.name, 316f, 538f));
		Assert.Single(Stage.at("bubble_" + stage._cannon.getCurrentBubbles()[0].type, 564.6f, 576.3f));
		for(int i = 0; i < 5; i++)
		{
			// Jar i stands at 64 + 128i pixels, so the fifth, jar_05_bg, is at 576, 620, as
			// GameStage.Start places the pots.
			Assert.Single(Stage.at("jar_0" + (i + 1) + "_bg", 64f + i * 128f, 620f));
		}
	}

	/// <summary>
	/// Deals __count shots in turn and records the type of each new CURRENT_BUBBLE, so the list is
	/// what the cannon dealt.
	/// </summary>
	private static List<string> draw(BubbleCannon __cannon, int __count)
	{
		List<string> types = new List<string>();
		for(int i = 0; i < __count; i++)
		{
			__cannon.getNormalBubble(1);
			types.Add(BubbleCannon.CURRENT_BUBBLE.type);
		}
		return types;
	}

	[Fact]
	public void shotsComeFromTheStagesColoursElseTheUnlockedOnesAlsoInRefillMode()
	{
		GameStage stage = Stage.start();
		// Assert.Subset takes the allowed set first: with BUBBLE_COLORS empty, every dealt type
		// must be an unlocked one.
		Assert.Subset(new HashSet<string>(BubbleContainer.UNLCOK_BUBBLES), new HashSet<string>(draw(stage._cannon, 20)));

		BubbleContainer.BUBBLE_COLORS = new List<string>(new string[] { "4", "5", "6" });
		// One shot is dealt before recording, so the next bubble, already dealt from the earlier
		// colours, is not counted.
		stage._cannon.getNormalBubble(1);
		Assert.Subset(new HashSet<string>(BubbleContainer.BUBBLE_COLORS), new HashSet<string>(draw(stage._cannon, 20)));

		GameStage.IS_REFILL = true;
		// Refill mode must still keep to the stage's colours.
		Assert.Subset(new HashSet<string>(BubbleContainer.BUBBLE_COLORS), new HashSet<string>(draw(stage._cannon, 20)));

		// Refill mode deals out the ten seeded types before it seeds ten more: with ten colours,
		// each colour once in every ten shots.
		List<string> ten = new List<string>(new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" });
		BubbleContainer.BUBBLE_COLORS = new List<string>(ten);
		stage._cannon.getNormalBubble(1);
		// The second round shows that the next ten are seeded and dealt the same way as the first
		// ten.
		for(int i = 0; i < 2; i++)
		{
			List<string> dealt = draw(stage._cannon, 10);
			dealt.Sort();
			Assert.Equal(ten, dealt);
		}
	}

	[Fact]
	public void noMoreThanFourShotsOfOneColourComeInARow()
	{
		GameStage stage = Stage.start();
		BubbleContainer.BUBBLE_COLORS = new List<string>(new string[] { "4", "5" });
		stage._cannon.getNormalBubble(1);
		int run = 0;
		string last = null;
		foreach(string type in draw(stage._cannon, 300))
		{
			// The run counts equal types in a row and drops back to 1 on a change; with only two
			// colours over 300 shots, a fifth in a row fails.
			run = type == last ? run + 1 : 1;
			last = type;
			Assert.True(run <= 4);
		}
	}

	[Fact]
	public void aSpaceKeyInAFrameSwapsTheCurrentAndTheNextBubble()
	{
		GameStage stage = Stage.start();
		BaseBubble current = BubbleCannon.CURRENT_BUBBLE;
		BaseBubble next = stage._cannon.getCurrentBubbles()[0];

		// After one second with space pressed, the pair has traded places, each sprite now at the
		// other's spot.
		Stage.run(1f, KeyCode.Space);

		Assert.Same(next, BubbleCannon.CURRENT_BUBBLE);
		Assert.Same(current, stage._cannon.getCurrentBubbles()[0]);
		Assert.Contains(next.spr, Stage.at(next.spr.name, 316f, 538f));
		Assert.Single(Stage.at("bubble_" + current.type, 564.6f, 576.3f));
	}

	[Fact]
	public void theSwitchLocksKeepThePair()
	{
		GameStage stage = Stage.start();
		BaseBubble current = BubbleCannon.CURRENT_BUBBLE;
		BaseBear bear = stage._cannon.getBear();

		// With both flags on, the key does nothing, not even the bear's animation; with only
		// SWITCH_LOCK on, the bear plays but the pair stays.
		GAME_STATE.IGNORE_SPACE_KEY = GAME_STATE.SWITCH_LOCK = true;
		Stage.run(Stage.FRAME, KeyCode.Space);
		Assert.False(bear.bBearPlay());

		GAME_STATE.IGNORE_SPACE_KEY = false;
		Stage.run(Stage.FRAME, KeyCode.Space);
		Assert.True(bear.bBearPlay());
		Assert.Same(current, BubbleCannon.CURRENT_BUBBLE);

		GAME_STATE.SWITCH_LOCK = false;
		// A special ball blocks the swap as well, and so does a single remaining shot.
		stage._cannon.setMagicBall("S1");
		Stage.run(Stage.FRAME, KeyCode.Space);
		Assert.Same(current, BubbleCannon.CURRENT_BUBBLE);

		stage._cannon.setMagicBall(string.Empty);
		BubbleCannon.REMAIN_BUBBLES = 1;
		stage._cannon.setBubbleAmount(1);
		Stage.run(Stage.FRAME, KeyCode.Space);
		Assert.Same(current, BubbleCannon.CURRENT_BUBBLE);
	}

	[Fact]
	public void theShotCountShowsTheBonusTurnsRedAtFiveAndTakesAddedBalls()
	{
		Stage.clear();
		// The flag is set before the first frame, which runs GameStage.Start and so builds the
		// cannon and its labels.
		SHOP.SHOP_BUBBLES_ON = true;
		GameStage stage = new GameObject("stage").AddComponent<GameStage>();
		Stage.run(1f);
		BubbleCannon cannon = stage._cannon;
		Assert.Equal("(+5)", Stage.label("bubble_5more"));

		// The label is expected to read 5, the value given to REMAIN_BUBBLES, after
		// setBubbleAmount(-1), and its green drops to 0, turning it red; at six shots green is
		// back to 255.
		BubbleCannon.REMAIN_BUBBLES = 5;
		cannon.setBubbleAmount(-1);
		Assert.Equal("5", Stage.label("bubble_count"));
		Assert.Equal("(+5)", Stage.label("bubble_5more"));
		Assert.Equal(0f, GameObject.Find("bubble_count").GetComponent<UILabel>().color.g);

		BubbleCannon.REMAIN_BUBBLES = 6;
		cannon.setBubbleAmount(6);
		Assert.Equal("6", Stage.label("bubble_count"));
		Assert.Equal(255f, GameObject.Find("bubble_count").GetComponent<UILabel>().color.g);

		// setBubbleCount(-3) is expected to show 0; addBall then shows 7 and puts a bubble_3 at
		// the shoot point as the current shot.
		cannon.setBubbleCount(-3);
		Assert.Equal("0", Stage.label("bubble_count"));

		cannon.addBall("3");
		Assert.Equal("7", Stage.label("bubble_count"));
		Assert.Contains(BubbleCannon.CURRENT_BUBBLE.spr, Stage.at("bubble_3", 316f, 538f));

		// removeText takes both labels away, so GameObject.Find no longer finds them.
		cannon.removeText();
		Assert.Null(GameObject.Find("bubble_count"));
		Assert.Null(GameObject.Find("bubble_5more"));
	}

	[Fact]
	public void theCannonAimsAndFires()
	{
		BubbleCannon cannon = Stage.start()._cannon;
		cannon.setRotaion(30f);
		Assert.Equal(30, cannon.getCannonAngle());

		cannon.setMagicBall("S1");
		cannon.fire();
		// Firing plays cannoneffect under cannon_01, records SHOOT_CANNON as the last clip in
		// AudioSource.played, and takes away the special ball's label.
		Assert.True(GameObject.Find("cannon_01").GetComponentInChildren<tk2dAnimatedSprite>().IsPlaying("cannoneffect"));
		Assert.Equal("SHOOT_CANNON", AudioSource.played[AudioSource.played.Count - 1].name);
		Assert.Null(GameObject.Find("mg_item_txt"));

		// One second outlasts tk2dAnimatedSprite.CLIP_LENGTH of 0.5 s, after which no effect
		// sprite is found under cannon_01.
		Stage.run(1f);
		Assert.Null(GameObject.Find("cannon_01").GetComponentInChildren<tk2dAnimatedSprite>());
	}

	[Fact]
	public void aSpecialBallShowsItsNameUntilCleared()
	{
		BubbleCannon cannon = Stage.start()._cannon;
		cannon.setMagicBall("S1");
		// S1 is shown as Bomb Bubble and sets GAME_STATE.MAGIC_BALL_ON; an empty type clears the
		// flag.
		Assert.Equal("Bomb Bubble", Stage.label("mg_item_txt"));
		Assert.True(GAME_STATE.MAGIC_BALL_ON);

		cannon.setMagicBall(string.Empty);
		Assert.False(GAME_STATE.MAGIC_BALL_ON);
	}

	[Fact]
	public void eachRemainingShotBecomesABonusBubbleAndSwitchingLocks()
	{
		BubbleCannon cannon = Stage.start()._cannon;
		BubbleCannon.REMAIN_BUBBLES = 3;
		// Three shots left become three bubbles, each of an unlocked colour and worth
		// Config.REMAIN_POINT, 100, and dealing them sets BubbleCannon.SWITCH_LOCK.
		List<BaseBubble> bonus = cannon.getRemainBubbles();

		Assert.Equal(3, bonus.Count);
		foreach(BaseBubble bubble in bonus)
		{
			Assert.Contains(bubble.type, BubbleContainer.UNLCOK_BUBBLES);
			Assert.Equal(Config.REMAIN_POINT, bubble.score);
		}
		Assert.True(BubbleCannon.SWITCH_LOCK);
	}
}
