/*
 * Keeps one sprite-less Image icon per target under iconParent. Each icon is named after its
 * target and placed at the target's world position, used as a local position. The dictionary maps
 * each target to its icon, so DestroyMinimapIcon can find it, and a target without an icon is
 * ignored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ミニマップのアイコン。対象ごとに空のアイコンをアイコンの親の下に置く。
/// </summary>
public class FieldMiniMapManage : MonoBehaviour
{
	[SerializeField, Tooltip( "アイコンを置く親" )]
	private Transform iconParent;

	private Dictionary<Transform, GameObject> iconList = new Dictionary<Transform, GameObject>();

	public void CreateMinimapIcon( Transform _target )
	{
		GameObject icon = new GameObject( _target.name );
		icon.AddComponent<Image>();
		icon.transform.SetParent( iconParent, false );
		icon.transform.localPosition = _target.position;
		iconList[ _target ] = icon;
	}

	public void DestroyMinimapIcon( Transform _target )
	{
		GameObject icon;
		if( iconList.TryGetValue( _target, out icon ) )
		{
			Destroy( icon );
			iconList.Remove( _target );
		}
	}
}
