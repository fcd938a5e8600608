/*
 * Sound effect names; t_SoundManager.playEff names each clip after its member.
 */
namespace game.define
{
	public enum SOUND_TYPE
	{
		BUBBLE_CHANGE,
		SHOOT_CANNON
	}
}
