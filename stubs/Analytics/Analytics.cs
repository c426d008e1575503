// Stand-in for the Google Analytics plug-in (Analytics.gua): a transaction hit only logs.
using UnityEngine;

public static class Analytics
{
	public class Tracker
	{
		public void sendTransactionHit(string transactionId) { Debug.Log("Analytics transaction " + transactionId); }
	}

	public static readonly Tracker gua = new Tracker();
}
