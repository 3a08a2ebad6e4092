// Stand-in for the Facebook SDK's connection state: the player is never connected and no connect bonus was given.
public class Facebook
{
	public static readonly Facebook instance = new Facebook();
	public bool isConnected;
}

public class FacebookConnect
{
	public static readonly FacebookConnect instance = new FacebookConnect();
	public bool hasConnectBonusEverBeenGiven;
}
