// Stand-in for the tk2d (2D Toolkit) plug-in's sprite types. There is no art, so a clip is a plain
// span of time: it ends CLIP_LENGTH seconds after Play, in a later frame, and then calls
// animationCompleteDelegate.
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
}

public class tk2dAnimatedSprite : MonoBehaviour
{
	public const float CLIP_LENGTH = 0.5f;

	public delegate void AnimationCompleteDelegate(tk2dAnimatedSprite sprite, int clipId);
	public AnimationCompleteDelegate animationCompleteDelegate;

	private string __clip;
	private float __time;
	private int __frame;

	public void Play(string name)
	{
		this.__clip = name;
		this.__time = 0f;
		this.__frame = Time.frameCount;
	}

	public bool IsPlaying(string name)
	{
		return this.__clip == name;
	}

	public void Stop()
	{
		this.__clip = null;
	}

	void Update()
	{
		if(this.__clip == null || this.__frame == Time.frameCount) return;
		this.__time += Time.deltaTime;
		if(this.__time < CLIP_LENGTH) return;
		this.__clip = null;
		if(this.animationCompleteDelegate != null) this.animationCompleteDelegate(this, 0);
	}
}
