/*
 * Builds a scroll list by cloning the node prefab under this transform and recording each clone.
 * RemoveList destroys every clone and resets the selection. Subclasses call CreateNode once for
 * each entry they show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スクロール一覧。ノードはプレハブの複製をこの下に置き、SelectNumberと"Text"の文字列を持つ。
/// </summary>
public class ScrollController : MonoBehaviour
{
	[SerializeField, Tooltip( "一覧のノードのプレハブ" )]
	private GameObject nodePrefab;

	private List<Transform> nodeList = new List<Transform>();

	public List<Transform> NodeList
	{
		get { return nodeList; }
	}

	/// <summary> 選択中のSelectNumber </summary>
	public int NowSelectID { get; set; }

	/// <summary> 最初のノード。なければnull。 </summary>
	public GameObject GetStartNodeObject()
	{
		return nodeList.Count > 0 ? nodeList[ 0 ].gameObject : null;
	}

	public void RemoveList()
	{
		foreach( Transform node in nodeList )
		{
			Destroy( node.gameObject );
		}
		nodeList.Clear();
		// -1 means that nothing is selected after a clear.
		NowSelectID = -1;
	}

	protected GameObject CreateNode( int _selectNumber, string _text )
	{
		GameObject node = Instantiate( nodePrefab );
		// Passing false keeps the prefab's local layout values instead of its world position.
		node.transform.SetParent( transform, false );
		node.name = _selectNumber.ToString();
		node.SetActive( true );
		// The prefab needs a ButtonAnimation and a child named "Text" with a Text component for
		// these two lines to work.
		node.GetComponent<ButtonAnimation>().SelectNumber = _selectNumber;
		node.transform.Find( "Text" ).GetComponent<Text>().text = _text;
		nodeList.Add( node.transform );
		return node;
	}
}
