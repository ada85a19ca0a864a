// Stand-in for the ad service's AdController plug-in. It shows no ad: it records the section id
// and counts the display ads requested, printing a line for each.
using System;

public static class AdController
{
	public const int TYPE_DISPLAY = 1;

	public static string sectionId;
	public static int adsRequested;

	public static void initAdWithSectionId(string id, int type)
	{
		sectionId = id;
	}

	public static void loadAdToCache()
	{
	}

	public static void loadAd()
	{
		adsRequested++;
		Console.WriteLine("[ad] display ad requested for section " + sectionId);
	}
}
