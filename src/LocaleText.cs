using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 横のTextに言語に合った文字列を書く。
/// </summary>
public class LocaleText : MonoBehaviour
{
	/// <summary>
	/// 日本語の端末か、_isLocaleがfalseなら [0]、それ以外は [1] を表示する。
	/// </summary>
	public void SetLocaleText( bool _isLocale, string[] _texts )
	{
		bool isFirst = !_isLocale || Application.systemLanguage == SystemLanguage.Japanese;
		GetComponent<Text>().text = isFirst ? _texts[0] : _texts[1];
	}
}
