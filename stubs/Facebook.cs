// Stand-in for the Facebook SDK, which needs a sign-in and a network: ShareLink prints the link and calls
// back with a share that went through.
using System;

namespace Facebook.Unity
{
	public delegate void FacebookDelegate<T>(T result);

	public interface IShareResult
	{
		bool Cancelled { get; }
		string Error { get; }
	}

	public static class FB
	{
		class ShareResult : IShareResult
		{
			public bool Cancelled => false;
			public string Error => null;
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
		{
			Console.WriteLine("facebook: share " + contentURL);
			callback?.Invoke(new ShareResult());
		}
	}
}
