// The app's part: configure the profiler, then profile once with a callback block and once through the delegate.
using System;
using System.Threading.Tasks;
using Foundation;
using TrustDefenderiOS;

const string url = "http://127.0.0.1:8089/";
// Starts listening on url when constructed, before any profile is requested, and queues each
// posted body for Print to read.
var server = new FingerprintServer.Server (url);
var reported = new TaskCompletionSource<NSDictionary> ();
var trustDefender = CYDAVIKTrustDefender.SharedInstance ();
// The delegate passed here completes reported; only the second request below, which passes no
// block, awaits it.
trustDefender.Configure (new NSDictionary (
	Constants.CYDAVIKOrgID, new NSString ("example-org"),
	Constants.CYDAVIKFingerprintServer, new NSString (url),
	Constants.CYDAVIKDelegate, new ProfileDelegate (reported)));
Console.WriteLine ($"Version: {trustDefender.Version}");

var called = new TaskCompletionSource<NSDictionary> ();
var handle = trustDefender.DoProfileRequestWithOptions (new NSDictionary (
	Constants.CYDAVIKSessionID, new NSString ("example-session"),
	Constants.CYDAVIKCustomAttributes, new NSDictionary (new NSString ("account"), new NSString ("42"))), called.SetResult);
// called.SetResult is the callback block, so awaiting called.Task waits for this first profile to
// report.
Print ("Profile with options and a callback block", handle, await called.Task);
handle = trustDefender.DoProfileRequest ();
Print ("Profile with no arguments, reported to the delegate", handle, await reported.Task);

void Print (string title, CYDAVIKProfileHandle handle, NSDictionary result)
{
	Console.WriteLine (title);
	Console.WriteLine ($"  session ID: {handle.SessionID}");
	Console.WriteLine ($"  status: {(CYDAVIKStatusCode) ((NSNumber) result [Constants.CYDAVIKProfileStatus]).Int64Value}");
	// Each call dequeues at most one body, oldest first, and prints "nothing" when the queue is
	// empty.
	Console.WriteLine ($"  server received: {(server.Bodies.TryDequeue (out var body) ? body : "nothing")}");
}

class ProfileDelegate (TaskCompletionSource<NSDictionary> reported) : TrustDefenderMobileDelegate {
	/// <summary>
	/// SetResult throws on a second call, so this delegate can report one profile only.
	/// </summary>
	public override void ProfileComplete (NSDictionary profileResults) => reported.SetResult (profileResults);
	public override void StrongAuthDidCompleteWithResult (NSDictionary result) {}
}
