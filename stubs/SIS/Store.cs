// Stand-in for the app store behind SIS (Unity IAP): answers every real-money purchase unpaid
// unless a test has called AnswerPaid(true).
using SIS;

namespace UnityEngine.Purchasing
{
	public static class Store
	{
		static bool answerPaid;

		public static void AnswerPaid(bool paid) { answerPaid = paid; }

		internal static void Buy(string id)
		{
			if (!answerPaid)
			{
				IAPManager.Failed("Payment declined");
				return;
			}
			DBManager.SetPurchased(id);
			IAPManager.Succeeded(id);
		}
	}
}
