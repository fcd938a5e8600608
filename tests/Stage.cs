using System.Collections.Generic;
using UnityEngine;
using Xunit;
using game.controls;
using game.define;
using game.view;
using game.view.objects;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for the tests: a new scene with the labels that the stage finds by name, the
/// shared flags back at their start, and frames of the player loop.
/// </summary>
static class Stage
{
	public const float FRAME = 1f / 30f;

	public static void clear()
	{
		PlayerLoop.clearScene();
		GAME_STATE.MAGIC_BALL_ON = GAME_STATE.IGNORE_SPACE_KEY = GAME_STATE.SWITCH_LOCK = false;
		SHOP.SHOP_BUBBLES_ON = false;
		BubbleCannon.EXTRA_BUBBLE = 0;
		GameStage.IS_REFILL = false;
		BubbleContainer.BUBBLE_COLORS = new List<string>();
		BubbleContainer.UNLCOK_BUBBLES = new List<string>(new string[] { "0", "1", "2", "3" });
		foreach(string name in new string[] { "bubble_count", "bubble_5more", "mg_item_txt" })
		{
			new GameObject(name).AddComponent<UILabel>();
		}
	}

	/// <summary>
	/// The stage after its first frame, the one that the engine starts it in.
	/// </summary>
	public static GameStage begin()
	{
		clear();
		GameStage stage = new GameObject("stage").AddComponent<GameStage>();
		PlayerLoop.runFrame(FRAME);
		return stage;
	}

	/// <summary>
	/// The stage once its first tweens and clips have ended.
	/// </summary>
	public static GameStage start()
	{
		GameStage stage = begin();
		run(1f);
		return stage;
	}

	public static void run(float __seconds, params KeyCode[] __keys)
	{
		PlayerLoop.runFrame(FRAME, __keys);
		for(float t = FRAME; t < __seconds; t += FRAME)
		{
			PlayerLoop.runFrame(FRAME);
		}
	}

	public static string label(string __name)
	{
		return GameObject.Find(__name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The active objects of that name at (x, y) in screen pixels.
	/// </summary>
	public static List<GameObject> at(string __name, float __x, float __y)
	{
		List<GameObject> found = new List<GameObject>();
		foreach(GameObject obj in Object.FindObjectsOfType<GameObject>())
		{
			Vector3 pos = obj.transform.position;
			if(obj.name == __name && System.Math.Abs(pos.x - __x * CONST_VALUE.SCALE_X) < 0.001f && System.Math.Abs(pos.y + __y * CONST_VALUE.SCALE_Y) < 0.001f)
			{
				found.Add(obj);
			}
		}
		return found;
	}
}
