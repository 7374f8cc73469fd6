/*
 * Turns a JSON list of time/amount buckets into two parallel arrays and uses them to price
 * finishing a build with a given remaining time. The first bucket whose time covers the request
 * sets the price. Past the last bucket, the price grows at that bucket's cost per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using SimpleJson;


public class InstantBuildCosts{
	int[] seconds;
	int[] costs;

	public InstantBuildCosts(JSONArray instantBuildCosts){
		seconds = new int[instantBuildCosts.Count];
		costs = new int[instantBuildCosts.Count];

		instantBuildCosts.GetEnumerator();
		IEnumerator it = instantBuildCosts.GetEnumerator();
		int i = 0;
		while(it.MoveNext())
		{
			JSONNode bucketJSON = (JSONNode)it.Current;
			object timeValue, costValue;
			// Entries missing time or amount are skipped, and i counts only the kept buckets, so
			// both arrays are trimmed to i afterwards.
			if(bucketJSON.TryGetValue("time", out timeValue) && bucketJSON.TryGetValue("amount", out costValue))
			{
				seconds[i] = ConvertJson.ToInt32(timeValue);
				costs[i] = ConvertJson.ToInt32(costValue);
				i++;
			}
		}
		Array.Resize(ref seconds, i);
		Array.Resize(ref costs, i);
	}

	public int getGoldNeeded(int realTime){
		// Buckets are scanned in JSON order and must be ascending by time. Example: with buckets
		// (60s, 1) and (100s, 50), a 100s request returns 50, and a 150s request uses 50/100 = 0.5
		// per second, giving floor(75) = 75.
		for (int i = 0; i < seconds.Length; i++) {
			if (realTime <= seconds[i]) {
				return costs[i];
			}
		}
		double CostPerSecond = (float)costs[costs.Length - 1] / (float)seconds[seconds.Length - 1];
		return (int)Math.Floor(CostPerSecond * realTime);
	}
}
