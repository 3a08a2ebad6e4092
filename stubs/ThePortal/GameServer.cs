// Stand-in for the game's server, answering in-process by route path. Its values come from its own
// settings file, GameServer.json, next to the program: the settings text it syncs, the daily freebie
// counts, the rewards per reward type (each claimed once, or as many times a day as its "daily" count)
// and whether it flags the player as a hacker. It verifies store receipts with the store's stand-in.
// The rewards claimed and the receipts used are kept across runs in its own file, GameServerKept.json
// under Application.persistentDataPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace ThePortal;

public static class GameServer
{
	static JsonElement settings;
	static string KeptFile => Path.Combine(UnityEngine.Application.persistentDataPath, "GameServerKept.json");
	public static readonly List<string> customerServiceLog = new List<string>();
	public static string token = Guid.NewGuid().ToString("N");

	static GameServer() { Reset(); }

	/// <summary>What the server keeps: when each reward was claimed, and the receipts used.</summary>
	class Kept
	{
		public Dictionary<string, List<DateTime>> claimed { get; set; } = new Dictionary<string, List<DateTime>>();
		public HashSet<string> usedReceipts { get; set; } = new HashSet<string>();
	}

	/// <summary>Forgets the logs and reads the settings file again; claims and receipts stay in their file.</summary>
	public static void Reset()
	{
		settings = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "GameServer.json"))).RootElement;
		customerServiceLog.Clear();
	}

	public static Dictionary<string, object> Answer(string iRoute, Hashtable iRequest)
	{
		var answer = new Dictionary<string, object>();
		Kept kept = File.Exists(KeptFile) ? JsonSerializer.Deserialize<Kept>(File.ReadAllText(KeptFile)) : new Kept();
		switch (iRoute)
		{
			case "/server_time":
				answer["server_time"] = DateTime.UtcNow.Ticks;
				break;
			case "/player/sync":
				answer["token"] = token;
				answer["is_hacker"] = settings.GetProperty("is_hacker").GetBoolean();
				break;
			case "/settings/sync":
				answer["sync_setting"] = settings.GetProperty("settings").GetRawText();
				break;
			case "/freebies/daily":
				foreach (JsonProperty count in settings.GetProperty("daily_freebie_counts").EnumerateObject())
					answer[count.Name] = count.Value.GetInt32();
				break;
			case "/reward/request":
				string type = (string)iRequest["type"];
				if (!settings.GetProperty("rewards").TryGetProperty(type ?? "", out JsonElement reward))
					return Error(answer, "ERR_100001", "no reward " + type);
				int daily = reward.TryGetProperty("daily", out JsonElement d) ? d.GetInt32() : 0;
				List<DateTime> claims = kept.claimed.TryGetValue(type, out List<DateTime> c) ? c : kept.claimed[type] = new List<DateTime>();
				if (daily == 0 ? claims.Count > 0 : claims.Count(at => at.Date == DateTime.Now.Date) >= daily)
					return Error(answer, "ERR_5002", "reward already claimed");
				claims.Add(DateTime.Now);
				File.WriteAllText(KeptFile, JsonSerializer.Serialize(kept));
				answer["coins"] = reward.GetProperty("coins").GetDouble();
				answer["diamonds"] = reward.GetProperty("diamonds").GetDouble();
				break;
			case "/receipt/ios":
			case "/receipt/android":
			case "/receipt/amazon":
				string receipt = (string)iRequest["receipt"];
				answer["verification_result"] = Prime31.StoreKitBinding.IsIssuedReceipt(receipt, (string)iRequest["product_id"]) && kept.usedReceipts.Add(receipt);
				File.WriteAllText(KeptFile, JsonSerializer.Serialize(kept));
				break;
			case "/customer_service":
				customerServiceLog.Add((string)iRequest["action"]);
				break;
			case "/ad_id": case "/notifications": case "/server_check":
				break;
			default:
				return null;
		}
		return answer;
	}

	static Dictionary<string, object> Error(Dictionary<string, object> iAnswer, string iCode, string iMessage)
	{
		iAnswer["error_response"] = iCode;
		iAnswer["error_message"] = iMessage;
		return iAnswer;
	}
}
