// Stands in for SeerPayServer, the billing SDK. It answers UNPAID: every purchase posts
// SEER_PAY_GAME_FAILED with data["PayItemType"] = the item (code n is PayItemType member n-1, so
// "004" is REBIRTH), at once, from a hidden sender object. Only a test may change the next answer,
// by setting SeerPayServer.NextAnswer to "success" or "cancel" (used once; cleared by Host.Reset).
using System.Collections;
using UnityEngine;

public class SeerPayServer
{
	static SeerPayServer shared;
	static SeerPaySender sender;

	// Test-only: the answer to the next PayItem ("success" or "cancel"); null answers failed.
	public static string NextAnswer;

	static SeerPayServer() { Host.Resetting += () => NextAnswer = null; }

	public static SeerPayServer SharedPaySDK { get { return shared ?? (shared = new SeerPayServer()); } }

	// The SDK's start-up: nothing to connect to here.
	public void Init() { }

	public void PayItem(string code)
	{
		string answer = NextAnswer;
		NextAnswer = null;
		string result = answer == "success" ? NotificationConstant.SEER_PAY_GAME_SUCCESS
			: answer == "cancel" ? NotificationConstant.SEER_PAY_GAME_CANCEL : NotificationConstant.SEER_PAY_GAME_FAILED;
		Hashtable data = new Hashtable();
		data["PayItemType"] = ((PayItemType)(int.Parse(code) - 1)).ToString();
		Debug.Log("SeerPayServer.PayItem " + code + " (" + data["PayItemType"] + "): " + result);
		if (!sender) sender = new GameObject("SeerPayServer").AddComponent<SeerPaySender>();
		NotificationCenter.DefaultCenter.PostNotification(sender, result, data);
	}

	// Not enough coins for price: asks for the smallest coin pack that covers it (the largest if none
	// does). The packs are items 2-4 of the coin shop, bought with codes "001"-"003" (see SeerMarketBuy).
	public void PaySeerDouIsNotEnough(int price)
	{
		IList packs = SeerMarketDataProvider.GetMarketlistDatas();
		int i = 2;
		while (i < 4 && ((SeerMarketData)packs[i]).value < price) i++;
		PayItem((i - 1).ToString("000"));
	}
}

// The sender component of the pay result notifications.
public class SeerPaySender : MonoBehaviour { }
