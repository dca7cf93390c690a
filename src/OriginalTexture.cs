/*
 * Holds the enemy and party sprite arrays assigned in the inspector and returns the arrays
 * themselves through getter-only properties.
 */
using UnityEngine;

/// <summary> ゲームで使う画像の一覧 </summary>
public class OriginalTexture : SingletonMonoBehaviour<OriginalTexture>
{
	[SerializeField]
	private Sprite[] enemySprite;
	[SerializeField]
	private Sprite[] partySprite;

	public Sprite[] EnemySprite
	{
		get { return enemySprite; }
	}

	public Sprite[] PartySprite
	{
		get { return partySprite; }
	}
}
