using UnityEngine;
using SmoothMoves;
using game.define;

/// <summary>
/// Sprite helpers. Positions are screen pixels (x right, y down), placed in world units (y up)
/// through CONST_VALUE.SCALE_X and SCALE_Y. There is no art: a sprite is a blank object of its name.
/// </summary>
public class t_util
{
	public static void D_LOG(string __msg)
	{
		Debug.Log(__msg);
	}

	public static GameObject LoadSprite(int __collection, string __name)
	{
		return new GameObject(__name);
	}

	public static GameObject LoadAnimatedSprite(string __name)
	{
		GameObject obj = new GameObject(__name);
		obj.AddComponent<tk2dAnimatedSprite>();
		return obj;
	}

	public static GameObject LoadSmPrefab(string __name)
	{
		GameObject obj = new GameObject(__name);
		obj.AddComponent<BoneAnimation>();
		return obj;
	}

	public static void setSprPosition(GameObject __obj, float __x, float __y, float __z)
	{
		__obj.transform.position = new Vector3(__x * CONST_VALUE.SCALE_X, -__y * CONST_VALUE.SCALE_Y, __z);
	}

	/// <summary>
	/// Shifts by (dx, dy) pixels and keeps z.
	/// </summary>
	public static void setSprPositionApd(GameObject __obj, float __dx, float __dy)
	{
		setSprPositionApd(__obj, __dx, __dy, __obj.transform.position.z);
	}

	public static void setSprPositionApd(GameObject __obj, float __dx, float __dy, float __z)
	{
		Vector3 pos = __obj.transform.position;
		__obj.transform.position = new Vector3(pos.x + __dx * CONST_VALUE.SCALE_X, pos.y - __dy * CONST_VALUE.SCALE_Y, __z);
	}

	public static void RemoveSprite(GameObject __obj)
	{
		GameObject.Destroy(__obj);
	}

	/// <summary>
	/// Sprites stack by z, the nearer in front, so a higher index is drawn nearer.
	/// </summary>
	public static void setSprIdx(GameObject __obj, int __idx)
	{
		Vector3 pos = __obj.transform.position;
		__obj.transform.position = new Vector3(pos.x, pos.y, -__idx);
	}
}
