/*
 * A list or dialog button that reports its SelectNumber to UIManager when clicked, through a
 * listener added in Awake. It can also register images with GEvent to flash. The registered set is
 * kept in flashImages, so registering again first removes the old set, and removing twice does
 * nothing the second time.
 */
using UnityEngine;
using UnityEngine.UI;
using UserLibrary;

/// <summary>
/// 一覧やダイアログのボタン。押されるとSelectNumberをUIManagerに知らせる。選択中は画像を点滅させる。
/// </summary>
public class ButtonAnimation : MonoBehaviour
{
	[SerializeField]
	private int selectNumber;

	private Image[] flashImages;

	public int SelectNumber
	{
		get { return selectNumber; }
		set { selectNumber = value; }
	}

	private void Awake()
	{
		Button button = GetComponent<Button>();
		if( button != null )
		{
			// The lambda reads SelectNumber at click time, so a number set after Awake still
			// applies.
			button.onClick.AddListener( () => SingletonMonoBehaviour<UIManager>.Instance.SetButtonEventSelect( SelectNumber ) );
		}
	}

	/// <summary> 自分の画像を点滅させる </summary>
	public void EntryFlashManager()
	{
		EntryFlashManager( new[] { GetComponent<Image>() } );
	}

	/// <summary> 指定の画像を点滅させる </summary>
	public void EntryFlashManager( Image[] _images )
	{
		RemoveFlashManager();
		flashImages = _images;
		SingletonMonoBehaviour<GEvent>.Instance.EntryFlash( flashImages );
	}

	/// <summary> 点滅をやめる </summary>
	public void RemoveFlashManager()
	{
		if( flashImages == null )
		{
			return;
		}
		SingletonMonoBehaviour<GEvent>.Instance.RemoveFlash( flashImages );
		flashImages = null;
	}
}
