// Stand-in for the Adfurikun ad SDK: shows no ad, prints that one shows, and three seconds later
// reports it closed to its target, as a player who closes the ad does.
using System;
using System.Collections;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public void showIntersAd(GameObject target, int index)
	{
		Console.WriteLine("ad: interstitial " + index + " shows");
		StartCoroutine(Close(target, index));
	}

	IEnumerator Close(GameObject target, int index)
	{
		yield return new WaitForSeconds(3);
		Console.WriteLine("ad: interstitial " + index + " closed");
		target.SendMessage("AdfurikunIntersAdClose", index);
	}
}
