/*
 * Exposes the cancel sound effect, which is set in the inspector and defaults to Cansel.
 */
using UnityEngine;
using AUDIO;

/// <summary> 用途ごとのSEの設定 </summary>
public class SeList : SingletonMonoBehaviour<SeList>
{
	[SerializeField]
	private eSeName canselSe = eSeName.Cansel;

	public eSeName CanselSe
	{
		get { return canselSe; }
	}
}
