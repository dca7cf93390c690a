/*
 * Plays a named sound effect after a delay. PlaySe starts a coroutine that yields each frame until
 * Time.time reaches the target time. It then loads the clip from Resources under SE_PATH and plays
 * it once on this object's AudioSource, skipping names that have no clip.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// SEの再生。クリップは Resources/Sound/SE/名前 から読み込む。
/// </summary>
public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
	private const string SE_PATH = "Sound/SE/";

	/// <summary> 指定秒数後にSEを鳴らす。クリップがない名前は何も鳴らさない。 </summary>
	public void PlaySe( string _name, float _delay = 0 )
	{
		StartCoroutine( PlaySeDelay( _name, Time.time + _delay ) );
	}

	private IEnumerator PlaySeDelay( string _name, float _playTime )
	{
		while( Time.time < _playTime )
		{
			yield return null;
		}

		AudioClip clip = Resources.Load<AudioClip>( SE_PATH + _name );
		if( clip != null )
		{
			GetComponent<AudioSource>().PlayOneShot( clip );
		}
	}
}
