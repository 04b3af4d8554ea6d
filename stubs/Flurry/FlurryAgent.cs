// Stand-in for the Flurry analytics plug-in (FlurryAgent), an outside service that is not rebuilt:
// each event, with its parameters, is written to the console instead of being sent.
using System;
using System.Collections.Generic;

public class FlurryAgent
{
	private static readonly FlurryAgent instance = new FlurryAgent();

	public static FlurryAgent Instance
	{
		get { return instance; }
	}

	public void logEvent(string eventName)
	{
		Console.WriteLine("Flurry event: " + eventName);
	}

	public void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in parameters)
		{
			pairs.Add(pair.Key + "=" + pair.Value);
		}
		Console.WriteLine("Flurry event: " + eventName + " (" + string.Join(", ", pairs) + ")");
	}
}
