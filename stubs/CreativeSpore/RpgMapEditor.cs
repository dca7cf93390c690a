// Stand-in for the bought RpgMapEditor asset (not served): only the animation members the game calls.
using UnityEngine;

namespace CreativeSpore.RpgMapEditor
{
	public enum eAnimDir { Down, Left, Right, Up }

	/// <summary> The animation set of a character; its frames are the asset's, not modelled here. </summary>
	public class DirectionalAnimationController : ScriptableObject
	{
	}

	/// <summary> Plays one animation of the set in one direction. </summary>
	public class DirectionalAnimation : MonoBehaviour
	{
		public DirectionalAnimationController DirectionalAnimController;
		public int AnimIndex;
		public eAnimDir AnimDirection;
	}
}
