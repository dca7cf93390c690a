/*
 * Instantiates enemy images under this transform, spreads them across the screen and hands each
 * image and its shadow to EnemyMoveController. CreateEnemyCount must set the total before the
 * first CreateEnemyImage, because spacing divides the design width by that total. CreateCount goes
 * up by one per image and also names it.
 */
using UnityEngine;

public class EnemyCreator : MonoBehaviour {
	#region 定数
	/// <summary> 影のパス </summary>
	private const string SHADOW_PATH = "Shadow";
	#endregion 定数


	#region フィールド宣言
	[SerializeField] private GameObject enemyPrefab;
	[SerializeField] private Transform EnemyShadowParent;
	#endregion フィールド宣言


	#region プロパティ
	public GameObject EnemyPrefab {
		get { return enemyPrefab; }
		set { enemyPrefab = value; }
	}
	public int CreateCount { get; set; }
	public int MaxCreateCount { get; set; }
	public float MarginX_0 { get; set; }
	public float MarginX_1 { get; set; }
	#endregion プロパティ


	#region Unityイベント
	/// <summary> 初期化 </summary>
	private void Awake() {
		this.CreateCount	= 0;
		this.MarginX_0		= 0.0f;
		this.MarginX_1		= 0.0f;
	}
	#endregion Unityイベント


	#region publicメソッド
	public void CreateEnemyCount( int _count ) {
		this.MaxCreateCount = _count;
	}

	public bool CreateEnemyImage( int _enemyID, float _scale ) {
		OriginalGameData ogdTemp			= SingletonMonoBehaviour<OriginalGameData>.Instance;

		RectTransform newEnemy = (RectTransform)Instantiate( this.EnemyPrefab ).transform;
		newEnemy.SetParent( this.transform, false );
		newEnemy.name = this.CreateCount.ToString();

		// イメージ差し替え
		Sprite sp = SingletonMonoBehaviour<OriginalTexture>.Instance.EnemySprite[ ogdTemp.enemyData[ _enemyID, 29 ] ];
		newEnemy.GetComponent<UnityEngine.UI.Image>().sprite	= sp;
		newEnemy.sizeDelta			= new Vector2( sp.rect.width * _scale, sp.rect.height * _scale );

		// 影の処理
		RectTransform shadowRect	= (RectTransform)newEnemy.transform.Find( SHADOW_PATH ).transform;
		// The shadow's y offset is stored multiplied by 1000, so 25000 gives 25.0.
		shadowRect.anchoredPosition	= new Vector2( shadowRect.anchoredPosition.x, ogdTemp.enemyData[ _enemyID, 30 ] / 1000.0f );
		shadowRect.GetComponent<UnityEngine.UI.Image>().sprite	= sp;
		// Shadow height is the scaled sprite height times column 31 over 1000, so a value of 500
		// halves it.
		shadowRect.sizeDelta		= new Vector2( sp.rect.width * _scale, sp.rect.height * _scale * ( ogdTemp.enemyData[ _enemyID, 31 ] / 1000.0f ) );
		// 個別位置調整
		newEnemy.anchoredPosition	= this.GetEnemyPos( this.CreateCount, newEnemy.anchoredPosition );

		// 影を親の影に登録
		shadowRect.SetParent( this.EnemyShadowParent, true );

		// 移動処理に生成したオブジェクトを登録
		this.gameObject.GetComponent<EnemyMoveController>().AddList( newEnemy, shadowRect, ogdTemp.enemyData[ _enemyID, 28 ] );

		++ this.CreateCount;
		return true;
	}
	#endregion publicメソッド


	#region privateメソッド
	private Vector2 GetEnemyPos ( int _count, Vector2 _vec ) {
		// Each slot is the design width divided by the total; a width of 1000 with 4 enemies gives
		// a margin of 250.
		float margin	= Util.DESIGN_WIDTH / this.MaxCreateCount;

		// Enemy 0 stays at the anchor. For an even total the whole group shifts left by half a
		// margin once. Odd indices go right and even ones go left, so with margin 250 indices 1, 2
		// and 3 get +250, -250 and +500.
		if ( 0 == _count ) {
			if ( 0 == ( this.MaxCreateCount % 2 ) ) {
				RectTransform gp	= (RectTransform)this.transform;
				gp.anchoredPosition	= new Vector2( gp.anchoredPosition.x - ( margin * 0.5f ), gp.anchoredPosition.y );
			}
		} else if ( 1 == ( _count % 2 ) ) {
			// 奇数
			int k;
			k			= ( _count / 2 ) + 1;
			_vec.x		+= ( margin * k );
		} else {
			// 偶数 =============
			int k;
			k			= _count / 2;
			_vec.x		-= ( margin * k );
		}

		return _vec;
	}
	#endregion privateメソッド
}
