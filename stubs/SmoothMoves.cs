// Stand-in for the SmoothMoves bone-animation plug-in: a BoneAnimation keeps the name of the clip
// that it was asked to play, until Stop; nothing is drawn.
namespace SmoothMoves
{
	public class BoneAnimation : UnityEngine.MonoBehaviour
	{
		internal string __clip;

		public void CrossFade(string animationName)
		{
			this.__clip = animationName;
		}

		public void Stop()
		{
			this.__clip = null;
		}
	}
}
