// Stand-in for the native device-profiling library: exports its option keys and answers the CYDAVIKTrustDefender selectors.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Foundation;
using ObjCRuntime;
using UIKit;

namespace NativeProfiler {
	// The exported NSString constants.
	public static class Keys {
		public static readonly NSString CYDAVIKFingerprintServer = new ("fp_server"), CYDAVIKOrgID = new ("org_id"),
			CYDAVIKSessionID = new ("session_id"), CYDAVIKProfileStatus = new ("profile_status"), CYDAVIKApiKey = new ("api_key"),
			CYDAVIKTimeout = new ("timeout"), CYDAVIKCustomAttributes = new ("custom_attributes"),
			CYDAVIKMethodSwizzling = new ("method_swizzling"), CYDAVIKRegisterForPush = new ("register_for_push"),
			CYDAVIKUseNSURLSession = new ("use_nsurlsession"), CYDAVIKUseUIWebView = new ("use_uiwebview"),
			CYDAVIKUseAlternateID = new ("use_alternate_id"), CYDAVIKLocation = new ("location"),
			CYDAVIKDesiredLocationAccuracy = new ("desired_location_accuracy"),
			CYDAVIKLocationServicesWithPrompt = new ("location_services_with_prompt"), CYDAVIKLocationServices = new ("location_services"),
			CYDAVIKDelegate = new ("delegate"), CYDAVIKProfileSourceURL = new ("profile_source_url"),
			CYDAVIKEnableOptions = new ("enable_options"), CYDAVIKDisableOptions = new ("disable_options"), CYDAVIKOptions = new ("options"),
			CYDAVIKDisableNonFatalLog = new ("disable_non_fatal_log"), CYDAVIKKeychainAccessGroup = new ("keychain_access_group"),
			CYDAVIKCertificateHashes = new ("certificate_hashes");
	}

	[Register ("CYDAVIKTrustDefender")]
	public class TrustDefender : NSObject {
		// The native status constants.
		const long NotYet = 0, Ok = 1, ConnectionError = 2, HostNotFoundError = 3, NetworkTimeoutError = 4,
			InternalError = 6, InterruptedError = 7, InvalidOrgID = 9;
		static readonly TrustDefender shared = new ();
		NSDictionary config = new ();
		NSDictionary result;
		bool locationPaused;

		[Export ("sharedInstance")]
		public static TrustDefender SharedInstance () => shared;

		[Export ("configure:")]
		public void Configure (NSDictionary config) => this.config = config;

		[Export ("version")]
		public string Version () => typeof (TrustDefender).Assembly.GetName ().Version.ToString ();

		[Export ("pauseLocationServices:")]
		public void PauseLocationServices (bool pause) => locationPaused = pause;

		[Export ("getResult")]
		public NSDictionary GetResult () => result;

		[Export ("doProfileRequest")]
		public ProfileHandle DoProfileRequest () => DoProfileRequest (null, null);

		[Export ("doProfileRequest:")]
		public ProfileHandle DoProfileRequest (NSDictionary options) => DoProfileRequest (options, null);

		[Export ("doProfileRequestWithCallback:")]
		public ProfileHandle DoProfileRequest (Action<NSDictionary> callbackBlock) => DoProfileRequest (null, callbackBlock);

		[Export ("doProfileRequestWithOptions:andCallbackBlock:")]
		public ProfileHandle DoProfileRequest (NSDictionary options, Action<NSDictionary> callbackBlock)
		{
			options ??= new NSDictionary ();
			var handle = new ProfileHandle ((options [Keys.CYDAVIKSessionID] ?? new NSString (Guid.NewGuid ().ToString ("N"))).ToString ());
			result = Result (handle.SessionID, NotYet);
			Task.Run (async () => {
				var done = result = Result (handle.SessionID, await Profile (options, handle));
				if (callbackBlock != null)
					callbackBlock (done);
				else if (config [Keys.CYDAVIKDelegate] is NSObject profileDelegate)
					Messaging.Send<object> (profileDelegate.Handle, "profileComplete:", done);
			});
			return handle;
		}

		static NSDictionary Result (string sessionID, long status) =>
			new (Keys.CYDAVIKSessionID, new NSString (sessionID), Keys.CYDAVIKProfileStatus, new NSNumber (status));

		async Task<long> Profile (NSDictionary options, ProfileHandle handle)
		{
			try {
				var orgID = config [Keys.CYDAVIKOrgID]?.ToString ();
				if (string.IsNullOrEmpty (orgID))
					return InvalidOrgID;
				var form = new Dictionary<string, string> {
					[Keys.CYDAVIKOrgID.ToString ()] = orgID,
					[Keys.CYDAVIKSessionID.ToString ()] = handle.SessionID,
					["system_name"] = UIDevice.CurrentDevice.SystemName,
					["model"] = UIDevice.CurrentDevice.Model,
				};
				var location = options [Keys.CYDAVIKLocation] ?? config [Keys.CYDAVIKLocation];
				if (location != null && !locationPaused)
					form [Keys.CYDAVIKLocation.ToString ()] = location.ToString ();
				if (options [Keys.CYDAVIKCustomAttributes] is NSDictionary custom)
					foreach (var key in custom.Keys)
						form [key.ToString ()] = custom [key].ToString ();
				using var client = new HttpClient ();
				if ((options [Keys.CYDAVIKTimeout] ?? config [Keys.CYDAVIKTimeout]) is NSNumber seconds)
					client.Timeout = TimeSpan.FromSeconds (seconds.Int64Value);
				var answer = await client.PostAsync (config [Keys.CYDAVIKFingerprintServer].ToString (), new FormUrlEncodedContent (form), handle.Cancellation.Token);
				return answer.IsSuccessStatusCode ? Ok : ConnectionError;
			} catch (OperationCanceledException) when (handle.Cancellation.IsCancellationRequested) {
				return InterruptedError;
			} catch (TaskCanceledException) {
				return NetworkTimeoutError;
			} catch (HttpRequestException e) {
				return e.HttpRequestError == HttpRequestError.NameResolutionError ? HostNotFoundError : ConnectionError;
			} catch (Exception) {
				return InternalError;
			}
		}
	}

	public class ProfileHandle : NSObject {
		internal readonly CancellationTokenSource Cancellation = new ();
		internal ProfileHandle (string sessionID) => SessionID = sessionID;

		public string SessionID { [Export ("sessionID")] get; }

		[Export ("cancel")]
		public void Cancel () => Cancellation.Cancel ();
	}
}
