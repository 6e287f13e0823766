// Stand-in for the app store's billing: nothing can be paid here, so it answers unpaid; only a test's own
// call to SetPaid makes a product bought.
using System;
using System.Collections.Generic;

namespace Billing
{
	public static class Store
	{
		private static HashSet<string> paid = new HashSet<string>();

		public static void SetPaid(string productId, bool isPaid)
		{
			if (isPaid)
				paid.Add(productId);
			else
				paid.Remove(productId);
		}

		public static bool Buy(string productId)
		{
			Console.WriteLine("store: buy " + productId + ": " + (paid.Contains(productId) ? "bought" : "not paid"));
			return paid.Contains(productId);
		}

		public static bool Owns(string productId)
		{
			Console.WriteLine("store: restore " + productId + ": " + (paid.Contains(productId) ? "owned" : "not owned"));
			return paid.Contains(productId);
		}
	}
}
