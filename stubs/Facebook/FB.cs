// Stand-in for the Facebook SDK for Unity (FB, FBResult and its delegates), an outside service that
// is not rebuilt: Init and Login succeed at once; Feed posts nothing and answers with the id of a new
// post, or, once a test has asked for it, with a cancelled post that holds no id.
using System.Collections.Generic;

public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text)
	{
		Text = text;
	}

	public string Text { get; private set; }
}

public static class FB
{
	private static int postCount;
	private static bool cancelNextFeed;

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
	{
		IsInitialized = true;
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback(new FBResult("{\"logged_in\":true}"));
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
		string picture, string mediaSource, string actionName, string actionLink, string reference,
		Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		if (cancelNextFeed)
		{
			cancelNextFeed = false;
			callback(new FBResult("{\"cancelled\":true}"));
			return;
		}
		postCount++;
		callback(new FBResult("{\"id\":\"post_" + postCount + "\"}"));
	}

	// For tests only: the next Feed answers as a post the player cancelled.
	public static void CancelNextFeed()
	{
		cancelNextFeed = true;
	}
}
