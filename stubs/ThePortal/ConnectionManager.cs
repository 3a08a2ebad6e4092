// Stand-in for ThePortal's connection library: a request node is handed to the game server's
// stand-in (GameServer) in-process and its answer comes back through the node's callbacks. While
// the device is offline (online = false) every request fails with the library's unknown error.
using System.Collections;
using System.Collections.Generic;

namespace ThePortal;

public enum ConnectionType { GET, POST }

public class EvtaZoRequestNode
{
	public delegate void SuccessDelegate(Dictionary<string, object> iResult, object iSender);
	public delegate void FailDelegate(Dictionary<string, object> iResult, string iErrorCode, string iErrorMessage, object iSender);

	public readonly ConnectionType connectionType;
	public readonly string url;
	public readonly Hashtable requestData;
	public readonly SuccessDelegate success;
	public readonly FailDelegate fail;
	public readonly object sender;

	public EvtaZoRequestNode(ConnectionType iType, string iURL, Hashtable iRequestData, bool iAppendUrlParam, bool iForceRefresh,
		SuccessDelegate iSuccess, FailDelegate iFail, object iSender)
	{
		connectionType = iType;
		url = iURL;
		requestData = iRequestData ?? new Hashtable();
		success = iSuccess;
		fail = iFail;
		sender = iSender;
	}
}

public class ConnectionManager
{
	public static readonly ConnectionManager Instance = new ConnectionManager();
	public static bool online = true;

	public void RequestConnection(EvtaZoRequestNode iNode)
	{
		Dictionary<string, object> answer = online ? GameServer.Answer(iNode.url, iNode.requestData) : null;
		if (answer == null)
		{
			iNode.fail?.Invoke(new Dictionary<string, object>(), "ERR_100001", online ? "unknown route " + iNode.url : "offline", iNode.sender);
			return;
		}
		if (answer.TryGetValue("error_response", out object error))
			iNode.fail?.Invoke(answer, (string)error, (string)answer["error_message"], iNode.sender);
		else
			iNode.success?.Invoke(answer, iNode.sender);
	}
}
