// Stand-in for the app store's billing client (CompleteProject.Purchaser). No store is reached:
// every purchase answers "failed" (unpaid). Only a test's own call may make the next one succeed.
namespace CompleteProject
{
	public class Purchaser
	{
		public static string Coin300 = "coin300";
		public static string Coin2000 = "coin2000";
		public static string Coin7000 = "coin7000";
		public static string Coin18000 = "coin18000";

		static string status = string.Empty;
		internal static bool nextSucceeds;

		public static void BuyProductID(string productId)
		{
			status = nextSucceeds ? "success" : "failed";
			nextSucceeds = false;
		}

		public static string GetStatus() => status;

		public static void ResetStatus() => status = string.Empty;
	}
}
