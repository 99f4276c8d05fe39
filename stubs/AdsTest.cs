// A plain stand-in for the ad network and store pages: each call records and logs its request.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class AdsTest
{
	public static List<string> requests = new List<string>();
	public static void LoadAdnetwork() => Ask();
	public static void RateUs() => Ask();
	public static void LoadAdmobIntertitial() => Ask();
	public static void MoreApps() => Ask();

	private static void Ask([CallerMemberName] string request = "")
	{
		requests.Add(request);
		Debug.Log("AdsTest: " + request);
	}
}
