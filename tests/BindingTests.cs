/*
 * Most tests configure the profiler's shared instance afresh and listen on a loopback port no
 * other test uses. They then start a profile and await its callback block or delegate under a
 * 30-second limit. Finally they check the reported status, the session ID and what the listener
 * received.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Foundation;
using TrustDefenderiOS;
using Xunit;

// Every test uses the profiler's one shared instance, so they stay in this class, whose tests xunit runs one at a time.
public class BindingTests {
	/// <summary>
	/// WaitAsync throws TimeoutException once this passes, so a profile that never reports fails
	/// the test instead of hanging it.
	/// </summary>
	static readonly TimeSpan timeout = TimeSpan.FromSeconds (30);
	readonly CYDAVIKTrustDefender trustDefender = CYDAVIKTrustDefender.SharedInstance ();

	static CYDAVIKStatusCode Status (NSDictionary result) => (CYDAVIKStatusCode) ((NSNumber) result [Constants.CYDAVIKProfileStatus]).Int64Value;

	/// <summary>
	/// Each test makes its own instance, since SetResult throws if the same source is completed
	/// twice.
	/// </summary>
	class ProfileDelegate : TrustDefenderMobileDelegate {
		public readonly TaskCompletionSource<NSDictionary> Reported = new ();
		public override void ProfileComplete (NSDictionary profileResults) => Reported.SetResult (profileResults);
		public override void StrongAuthDidCompleteWithResult (NSDictionary result) {}
	}

	[Fact]
	public void EveryKeyResolvesFromTheLinkedLibraryAndIsKept ()
	{
		foreach (var key in typeof (Constants).GetProperties ()) {
			var first = key.GetValue (null);
			Assert.NotNull (first);
			// A second read must give the very same object, not merely an equal one, so the
			// looked-up constant is kept.
			Assert.Same (first, key.GetValue (null));
		}
	}

	[Fact]
	public async Task ProfileWithOptionsPostsThemAndCallsBack ()
	{
		var server = new FingerprintServer.Server ("http://127.0.0.1:18461/");
		trustDefender.Configure (new NSDictionary (Constants.CYDAVIKOrgID, new NSString ("org-1"),
			Constants.CYDAVIKFingerprintServer, new NSString ("http://127.0.0.1:18461/")));
		var called = new TaskCompletionSource<NSDictionary> ();
		var handle = trustDefender.DoProfileRequestWithOptions (new NSDictionary (Constants.CYDAVIKSessionID, new NSString ("session-1"),
			Constants.CYDAVIKLocation, new NSString ("here"),
			Constants.CYDAVIKCustomAttributes, new NSDictionary (new NSString ("account"), new NSString ("42"))), called.SetResult);
		var result = await called.Task.WaitAsync (timeout);
		Assert.Equal (CYDAVIKStatusCode.Ok, Status (result));
		Assert.Equal ("session-1", handle.SessionID);
		Assert.Equal ("session-1", result [Constants.CYDAVIKSessionID].ToString ());
		// The dictionary given to the callback must be the same instance Result returns
		// afterwards.
		Assert.Same (result, trustDefender.Result);
		Assert.True (server.Bodies.TryDequeue (out var body));
		// Expects the org ID field to be followed directly by the session ID field, so the form
		// must keep that order.
		Assert.Contains ($"{Constants.CYDAVIKOrgID}=org-1&{Constants.CYDAVIKSessionID}=session-1", body);
		Assert.Contains ($"{Constants.CYDAVIKLocation}=here", body);
		Assert.Contains ("account=42", body);
	}

	[Fact]
	public async Task ProfileWithNoArgumentsReportsToTheDelegateAndLeavesOutAPausedLocation ()
	{
		var server = new FingerprintServer.Server ("http://127.0.0.1:18462/");
		var profileDelegate = new ProfileDelegate ();
		trustDefender.Configure (new NSDictionary (Constants.CYDAVIKOrgID, new NSString ("org-2"),
			Constants.CYDAVIKFingerprintServer, new NSString ("http://127.0.0.1:18462/"),
			Constants.CYDAVIKLocation, new NSString ("here"), Constants.CYDAVIKDelegate, profileDelegate));
		trustDefender.PauseLocationServices (true);
		var handle = trustDefender.DoProfileRequest ();
		// Read straight after the request returns and before the delegate is awaited, so the
		// expected status is NotYet.
		Assert.Equal (CYDAVIKStatusCode.NotYet, Status (trustDefender.Result));
		var result = await profileDelegate.Reported.Task.WaitAsync (timeout);
		// Resumed before the asserts, so a failing assert doesn't leave location paused for later
		// tests on the shared instance.
		trustDefender.PauseLocationServices (false);
		Assert.Equal (CYDAVIKStatusCode.Ok, Status (result));
		Assert.Equal (handle.SessionID, result [Constants.CYDAVIKSessionID].ToString ());
		Assert.True (server.Bodies.TryDequeue (out var body));
		Assert.Contains ("org-2", body);
		// The configured location would otherwise appear as a location key with a value.
		Assert.DoesNotContain ($"{Constants.CYDAVIKLocation}=", body);
	}

	[Fact]
	public async Task FailuresReportTheirStatus ()
	{
		trustDefender.Configure (new NSDictionary (Constants.CYDAVIKOrgID, new NSString (""),
			Constants.CYDAVIKFingerprintServer, new NSString ("http://127.0.0.1:18463/")));
		var called = new TaskCompletionSource<NSDictionary> ();
		trustDefender.DoProfileRequestWithCallback (called.SetResult);
		Assert.Equal (CYDAVIKStatusCode.InvalidOrgID, Status (await called.Task.WaitAsync (timeout)));

		// A server that takes the connection and never answers, until the profile is cancelled.
		var silent = new TcpListener (IPAddress.Loopback, 18463);
		silent.Start ();
		var profileDelegate = new ProfileDelegate ();
		trustDefender.Configure (new NSDictionary (Constants.CYDAVIKOrgID, new NSString ("org-3"),
			Constants.CYDAVIKFingerprintServer, new NSString ("http://127.0.0.1:18463/"), Constants.CYDAVIKDelegate, profileDelegate));
		var handle = trustDefender.DoProfileRequest (new NSDictionary ());
		// Cancelling only after the listener accepts the connection means the request is already
		// in flight, so InterruptedError is expected.
		using (await silent.AcceptTcpClientAsync ())
			handle.Cancel ();
		Assert.Equal (CYDAVIKStatusCode.InterruptedError, Status (await profileDelegate.Reported.Task.WaitAsync (timeout)));

		// Now nothing listens there.
		silent.Stop ();
		called = new TaskCompletionSource<NSDictionary> ();
		// The org-3 configuration still applies, but this request is awaited through its block,
		// and the stopped listener should give ConnectionError.
		trustDefender.DoProfileRequestWithCallback (called.SetResult);
		Assert.Equal (CYDAVIKStatusCode.ConnectionError, Status (await called.Task.WaitAsync (timeout)));
	}
}
