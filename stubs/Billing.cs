// Stand-in for the store service: it opens no shop and no purchase ever completes here.
using UnityEngine;

public class Billing : MonoBehaviour
{
	/// <summary> The kind of shop last asked for, -1 before any. </summary>
	public int ShopKind = -1;

	/// <summary> The ad-free purchase: never bought here; only a test sets it. </summary>
	public bool IsPurchased;

	public void ShopStartUp(int _kind)
	{
		ShopKind = _kind;
	}
}
