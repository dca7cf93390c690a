// Stand-in for the ad service: no ad is served here, so nothing is granted.
using System;
using UnityEngine;

public class UnityAds : MonoBehaviour
{
	/// <summary> How often an ad was asked for. </summary>
	public int ShowCount;

	public void ShowAds(Action _finished)
	{
		ShowCount++;
		if (_finished != null) _finished();
	}
}
