// Stand-in for the ad networks' plug-in (ads_code): shows no ad, only prints that one was requested.
using System;

public class ads_code
{
	public static ads_code instance = new ads_code();

	public void AdMob_Unity_Heyzap() => Console.WriteLine("ad requested");
}
