using System;
using UnityEngine;
using game.view;

/// <summary>
/// The host's part of the engine: the scene's labels, the stage on an object, and frames. Each line
/// typed is one frame ("space" presses the space key in it), then frames enough for tweens and clips
/// to end; after each, it prints what the stage shows.
/// </summary>
class Program
{
	const float FRAME = 1f / 30f;

	static void Main()
	{
		foreach(string name in new string[] { "bubble_count", "bubble_5more", "mg_item_txt" })
		{
			new GameObject(name).AddComponent<UILabel>();
		}
		new GameObject("stage").AddComponent<GameStage>();
		string line = string.Empty;
		do
		{
			PlayerLoop.runFrame(FRAME, line.Trim() == "space" ? new KeyCode[] { KeyCode.Space } : new KeyCode[0]);
			for(int i = 0; i < 60; i++)
			{
				PlayerLoop.runFrame(FRAME);
			}
			print();
		}
		while((line = Console.ReadLine()) != null);
	}

	static void print()
	{
		Console.WriteLine("--- frame " + Time.frameCount);
		foreach(GameObject obj in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			Vector3 pos = obj.transform.position;
			Console.WriteLine(string.Format("{0} ({1:0.00}, {2:0.00}, {3:0.00})", obj.name, pos.x, pos.y, pos.z));
		}
		foreach(UILabel label in UnityEngine.Object.FindObjectsOfType<UILabel>())
		{
			Console.WriteLine(label.gameObject.name + ": \"" + label.text + "\"");
		}
	}
}
