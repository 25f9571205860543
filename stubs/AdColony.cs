// Stand-in for the AdColony SDK: no ad network is reached; a zone has a video once it is configured,
// and showing it uses it up. Each call prints one line.
using System;
using System.Collections.Generic;

public static class AdColony {
	static readonly HashSet<string> zones = new HashSet<string> ();

	public static void Configure (string appVersion, string appId, string[] zoneIds) {
		Console.WriteLine ("AdColony: configured " + appId + " with zones " + string.Join (", ", zoneIds));
		zones.UnionWith (zoneIds);
	}

	public static bool IsVideoAvailable (string zoneId) {
		return zones.Contains (zoneId);
	}

	public static void ShowVideoAd (string zoneId) {
		Console.WriteLine ("AdColony: video played in zone " + zoneId);
		zones.Remove (zoneId);
	}
}
