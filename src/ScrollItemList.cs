/// <summary>
/// アイテム一覧。戦闘中は戦闘で使えるアイテムだけを並べる。
/// </summary>
public class ScrollItemList : ScrollController
{
	public bool IsBattle { get; set; }

	/// <summary> 所持していて、戦闘中なら戦闘で使えるアイテムか </summary>
	public bool IsCheckItemKind( int _id )
	{
		OriginalGameData data = SingletonMonoBehaviour<OriginalGameData>.Instance;
		// isItem[_id, 0] is checked only during battle, so outside battle every owned item is
		// listed.
		return data.GetItem( _id ) > 0 && ( !IsBattle || data.isItem[ _id, 0 ] );
	}

	/// <summary> 並べるアイテムのノードを作る(引数は一覧の種類、-1は所持品)。 </summary>
	public void CreateList( int _kind )
	{
		// Any nodes from an earlier build are destroyed first.
		RemoveList();
		OriginalGameData data = SingletonMonoBehaviour<OriginalGameData>.Instance;
		for( int i = 0; i < data.GetItemArrayLength(); i++ )
		{
			if( !IsCheckItemKind( i ) ) continue;

			// 所持数の概念がないアイテムは名前だけ
			string text = data.isItem[ i, 1 ] ? data.itemStr[ i, 0 ] : data.itemStr[ i, 0 ] + " ×" + data.GetItem( i );
			// The select number is the item id, so a chosen node maps straight back to the item.
			CreateNode( i, text );
		}
	}
}
