using ObjCRuntime;
using System;
using Foundation;
using UIKit;

namespace TrustDefenderiOS
{
	// @protocol CYDAVIKProfileHandle
	/// <summary>A handle to request and retrieve profiling data from the Threatmetrix library.</summary>
	/// <remarks />
	[Protocol]
	[BaseType (typeof(NSObject))]
	interface CYDAVIKProfileHandle
	{
		// @property (readonly, nonatomic) NSString * sessionID;
		[Export ("sessionID")]
		string SessionID { get; }

		// -(void)cancel;
		[Export ("cancel")]
		void Cancel ();
	}

	// @interface CYDAVIKTrustDefender : NSObject
	/// <summary>The TrustDefender singleton that runs profile request.</summary>
	/// <remarks />
	[BaseType (typeof(NSObject))]
	interface CYDAVIKTrustDefender
	{
		// +(CYDAVIKTrustDefender *)sharedInstance;
		[Static, Export ("sharedInstance")]
		CYDAVIKTrustDefender SharedInstance ();

		// -(void)configure:(NSDictionary *)config;
		[Export ("configure:")]
		void Configure (NSDictionary config);

		// -(CYDAVIKProfileHandle *)doProfileRequestWithOptions:(NSDictionary *)options andCallbackBlock:(void (^)(NSDictionary *))callbackBlock;
		[Export ("doProfileRequestWithOptions:andCallbackBlock:")]
		CYDAVIKProfileHandle DoProfileRequestWithOptions (NSDictionary profileOptions, Action<NSDictionary> callbackBlock);

		// -(CYDAVIKProfileHandle *)doProfileRequestWithCallback:(void (^)(NSDictionary *))callbackBlock;
		[Export ("doProfileRequestWithCallback:")]
		CYDAVIKProfileHandle DoProfileRequestWithCallback (Action<NSDictionary> callbackBlock);

		// -(CYDAVIKProfileHandle *)doProfileRequest:(NSDictionary *)options;
		[Export ("doProfileRequest:")]
		CYDAVIKProfileHandle DoProfileRequest (NSDictionary options);

		// -(CYDAVIKProfileHandle *)doProfileRequest;
		[Export ("doProfileRequest")]
		CYDAVIKProfileHandle DoProfileRequest ();

		// -(NSString *)version;
		[Export ("version")]
		string Version { get; }

		// -(void)pauseLocationServices:(BOOL)pause;
		[Export ("pauseLocationServices:")]
		void PauseLocationServices (bool pause);

		// -(NSDictionary *)getResult;
		[Export ("getResult")]
		NSDictionary Result { get; }
	}
}
