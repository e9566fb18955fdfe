/*
 * Exposes the native library's exported NSString constants as static C# properties, so managed
 * code can use the exact key objects the library defines. Each property follows one lazy pattern.
 * Its getter checks a private static backing field, and on first use asks Dlfcn.GetStringConstant
 * to read the symbol of the same name through the __Internal handle. The result is kept in the
 * field, so later reads return that stored NSString instead of looking the symbol up again. No
 * getter touches another's field, so the properties may be read in any order.
 */
using ObjCRuntime;
using Foundation;
using UIKit;

namespace TrustDefenderiOS{
	/// <summary>
	/// Option and result keys that the native library exports as extern NSString constants. Use
	/// these objects, not hand-typed string literals, as keys in the dictionaries passed to
	/// Configure and DoProfileRequest, so they match the values the library exports. Every property
	/// below follows the same pattern as CYDAVIKFingerprintServer.
	/// </summary>
	public static class Constants {

		// extern NSString * const CYDAVIKFingerprintServer;
		[Field("CYDAVIKFingerprintServer", "__Internal")]
		public static NSString CYDAVIKFingerprintServer {
			// The attribute above records the symbol for binding tools, while this getter does its
			// own lookup with the string literal below. Both must name the same exported symbol,
			// character for character, whenever a key is added or renamed.
			get {
				// A null field means the symbol has not been read yet. If GetStringConstant itself
				// returns null, the field stays null, so the next read of the property repeats the
				// lookup.
				if (_CYDAVIKFingerprintServer == null)
					_CYDAVIKFingerprintServer = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKFingerprintServer");
				// Worked case: the first read finds the field null, looks up the symbol and stores
				// the NSString. A second read finds the field set and returns that same reference,
				// so repeated reads hand out one object.
				return _CYDAVIKFingerprintServer;
			}
		}
		/// <summary>
		/// Cache for the property above, shared by all callers in the process and written only by
		/// its getter.
		/// </summary>
		static NSString _CYDAVIKFingerprintServer;
		// extern NSString * const CYDAVIKOrgID;
		[Field("CYDAVIKOrgID", "__Internal")]
		public static NSString CYDAVIKOrgID {
			get {
				// Same check-then-load pattern as every other key here. Copying this block for a
				// new key means changing the backing field name in each of its four uses, and the
				// symbol name in both the attribute and the lookup call.
				if (_CYDAVIKOrgID == null)
					_CYDAVIKOrgID = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKOrgID");
				return _CYDAVIKOrgID;
			}
		}
		static NSString _CYDAVIKOrgID;
		// extern NSString * const CYDAVIKSessionID;
		[Field("CYDAVIKSessionID", "__Internal")]
		public static NSString CYDAVIKSessionID {
			get {
				// The lookup goes through Libraries.__Internal.Handle, the handle for the running
				// process image, rather than a library opened by file name.
				if (_CYDAVIKSessionID == null)
					_CYDAVIKSessionID = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKSessionID");
				return _CYDAVIKSessionID;
			}
		}
		static NSString _CYDAVIKSessionID;
		// extern NSString * const CYDAVIKProfileStatus;
		[Field("CYDAVIKProfileStatus", "__Internal")]
		public static NSString CYDAVIKProfileStatus {
			get {
				if (_CYDAVIKProfileStatus == null)
					_CYDAVIKProfileStatus = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKProfileStatus");
				// Only the requested key is resolved; reading this property triggers no lookup for
				// any other constant.
				return _CYDAVIKProfileStatus;
			}
		}
		static NSString _CYDAVIKProfileStatus;
		// extern NSString * const CYDAVIKApiKey;
		[Field("CYDAVIKApiKey", "__Internal")]
		public static NSString CYDAVIKApiKey {
			get {
				if (_CYDAVIKApiKey == null)
					_CYDAVIKApiKey = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKApiKey");
				return _CYDAVIKApiKey;
			}
		}
		/// <summary>
		/// Each key has its own backing field, so a null lookup for one key leaves the others'
		/// caches untouched.
		/// </summary>
		static NSString _CYDAVIKApiKey;
		// extern NSString * const CYDAVIKTimeout;
		[Field("CYDAVIKTimeout", "__Internal")]
		public static NSString CYDAVIKTimeout {
			get {
				if (_CYDAVIKTimeout == null)
					_CYDAVIKTimeout = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKTimeout");
				return _CYDAVIKTimeout;
			}
		}
		static NSString _CYDAVIKTimeout;
		// extern NSString * const CYDAVIKCustomAttributes;
		[Field("CYDAVIKCustomAttributes", "__Internal")]
		public static NSString CYDAVIKCustomAttributes {
			get {
				if (_CYDAVIKCustomAttributes == null)
					_CYDAVIKCustomAttributes = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKCustomAttributes");
				return _CYDAVIKCustomAttributes;
			}
		}
		static NSString _CYDAVIKCustomAttributes;

		// extern NSString * const CYDAVIKMethodSwizzling;
		[Field("CYDAVIKMethodSwizzling", "__Internal")]
		public static NSString CYDAVIKMethodSwizzling {
			get {
				if (_CYDAVIKMethodSwizzling == null)
					_CYDAVIKMethodSwizzling = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKMethodSwizzling");
				return _CYDAVIKMethodSwizzling;
			}
		}
		static NSString _CYDAVIKMethodSwizzling;
		// extern NSString * const CYDAVIKRegisterForPush;
		[Field("CYDAVIKRegisterForPush", "__Internal")]
		public static NSString CYDAVIKRegisterForPush {
			get {
				if (_CYDAVIKRegisterForPush == null)
					_CYDAVIKRegisterForPush = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKRegisterForPush");
				return _CYDAVIKRegisterForPush;
			}
		}
		static NSString _CYDAVIKRegisterForPush;
		// extern NSString * const CYDAVIKUseNSURLSession;
		[Field("CYDAVIKUseNSURLSession", "__Internal")]
		public static NSString CYDAVIKUseNSURLSession {
			get {
				if (_CYDAVIKUseNSURLSession == null)
					_CYDAVIKUseNSURLSession = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKUseNSURLSession");
				return _CYDAVIKUseNSURLSession;
			}
		}
		static NSString _CYDAVIKUseNSURLSession;
		// extern NSString * const CYDAVIKUseUIWebView;
		[Field("CYDAVIKUseUIWebView", "__Internal")]
		public static NSString CYDAVIKUseUIWebView {
			get {
				if (_CYDAVIKUseUIWebView == null)
					_CYDAVIKUseUIWebView = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKUseUIWebView");
				return _CYDAVIKUseUIWebView;
			}
		}
		/// <summary>
		/// Values are NSString, not string, so they can go straight into an NSDictionary as keys
		/// without conversion.
		/// </summary>
		static NSString _CYDAVIKUseUIWebView;
		// extern NSString * const CYDAVIKUseAlternateID;
		[Field("CYDAVIKUseAlternateID", "__Internal")]
		public static NSString CYDAVIKUseAlternateID {
			get {
				if (_CYDAVIKUseAlternateID == null)
					_CYDAVIKUseAlternateID = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKUseAlternateID");
				return _CYDAVIKUseAlternateID;
			}
		}
		static NSString _CYDAVIKUseAlternateID;
		// extern NSString * const CYDAVIKLocation;
		[Field("CYDAVIKLocation", "__Internal")]
		public static NSString CYDAVIKLocation {
			get {
				if (_CYDAVIKLocation == null)
					_CYDAVIKLocation = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKLocation");
				return _CYDAVIKLocation;
			}
		}
		static NSString _CYDAVIKLocation;
		// extern NSString * const CYDAVIKDesiredLocationAccuracy;
		[Field("CYDAVIKDesiredLocationAccuracy", "__Internal")]
		public static NSString CYDAVIKDesiredLocationAccuracy {
			get {
				if (_CYDAVIKDesiredLocationAccuracy == null)
					_CYDAVIKDesiredLocationAccuracy = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKDesiredLocationAccuracy");
				return _CYDAVIKDesiredLocationAccuracy;
			}
		}
		static NSString _CYDAVIKDesiredLocationAccuracy;
		// extern NSString * const CYDAVIKLocationServicesWithPrompt;
		[Field("CYDAVIKLocationServicesWithPrompt", "__Internal")]
		public static NSString CYDAVIKLocationServicesWithPrompt {
			get {
				if (_CYDAVIKLocationServicesWithPrompt == null)
					_CYDAVIKLocationServicesWithPrompt = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKLocationServicesWithPrompt");
				return _CYDAVIKLocationServicesWithPrompt;
			}
		}
		static NSString _CYDAVIKLocationServicesWithPrompt;
		// extern NSString * const CYDAVIKLocationServices;
		[Field("CYDAVIKLocationServices", "__Internal")]
		public static NSString CYDAVIKLocationServices {
			get {
				if (_CYDAVIKLocationServices == null)
					_CYDAVIKLocationServices = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKLocationServices");
				return _CYDAVIKLocationServices;
			}
		}
		/// <summary>
		/// Once the field is set, later reads never consult the native symbol again, so the value
		/// stays as first loaded for the life of the process.
		/// </summary>
		static NSString _CYDAVIKLocationServices;
		// extern NSString * const CYDAVIKDelegate;
		[Field("CYDAVIKDelegate", "__Internal")]
		public static NSString CYDAVIKDelegate {
			get {
				if (_CYDAVIKDelegate == null)
					_CYDAVIKDelegate = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKDelegate");
				return _CYDAVIKDelegate;
			}
		}
		static NSString _CYDAVIKDelegate;
		// extern NSString * const CYDAVIKProfileSourceURL;
		[Field("CYDAVIKProfileSourceURL", "__Internal")]
		public static NSString CYDAVIKProfileSourceURL {
			get {
				if (_CYDAVIKProfileSourceURL == null)
					_CYDAVIKProfileSourceURL = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKProfileSourceURL");
				return _CYDAVIKProfileSourceURL;
			}
		}
		static NSString _CYDAVIKProfileSourceURL;
		// extern NSString * const CYDAVIKEnableOptions;
		[Field("CYDAVIKEnableOptions", "__Internal")]
		public static NSString CYDAVIKEnableOptions {
			get {
				// The getter adds no checks of its own: it returns exactly what GetStringConstant
				// produced, and that result is what ends up as a dictionary key.
				if (_CYDAVIKEnableOptions == null)
					_CYDAVIKEnableOptions = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKEnableOptions");
				return _CYDAVIKEnableOptions;
			}
		}
		static NSString _CYDAVIKEnableOptions;
		// extern NSString * const CYDAVIKDisableOptions;
		[Field("CYDAVIKDisableOptions", "__Internal")]
		public static NSString CYDAVIKDisableOptions {
			get {
				if (_CYDAVIKDisableOptions == null)
					_CYDAVIKDisableOptions = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKDisableOptions");
				return _CYDAVIKDisableOptions;
			}
		}
		static NSString _CYDAVIKDisableOptions;

		// extern NSString * const CYDAVIKOptions;
		[Field("CYDAVIKOptions", "__Internal")]
		public static NSString CYDAVIKOptions {
			// CYDAVIKOptions is loaded the same way as CYDAVIKEnableOptions and
			// CYDAVIKDisableOptions. The three share no code or state, and each holds its own
			// cache.
			get {
				if (_CYDAVIKOptions == null)
					_CYDAVIKOptions = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKOptions");
				return _CYDAVIKOptions;
			}
		}
		static NSString _CYDAVIKOptions;
		// extern NSString * const CYDAVIKDisableNonFatalLog;
		[Field("CYDAVIKDisableNonFatalLog", "__Internal")]
		public static NSString CYDAVIKDisableNonFatalLog {
			get {
				if (_CYDAVIKDisableNonFatalLog == null)
					_CYDAVIKDisableNonFatalLog = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKDisableNonFatalLog");
				return _CYDAVIKDisableNonFatalLog;
			}
		}
		static NSString _CYDAVIKDisableNonFatalLog;
		// extern NSString * const CYDAVIKKeychainAccessGroup;
		[Field("CYDAVIKKeychainAccessGroup", "__Internal")]
		public static NSString CYDAVIKKeychainAccessGroup {
			get {
				if (_CYDAVIKKeychainAccessGroup == null)
					_CYDAVIKKeychainAccessGroup = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKKeychainAccessGroup");
				return _CYDAVIKKeychainAccessGroup;
			}
		}
		static NSString _CYDAVIKKeychainAccessGroup;
		// extern NSString * const CYDAVIKCertificateHashes;
		[Field("CYDAVIKCertificateHashes", "__Internal")]
		public static NSString CYDAVIKCertificateHashes {
			get {
				if (_CYDAVIKCertificateHashes == null)
					_CYDAVIKCertificateHashes = Dlfcn.GetStringConstant (Libraries.__Internal.Handle, "CYDAVIKCertificateHashes");
				return _CYDAVIKCertificateHashes;
			}
		}
		/// <summary>
		/// This is the last backing field. A new key added after it needs its own property, Field
		/// attribute and cache field, all in this same shape.
		/// </summary>
		static NSString _CYDAVIKCertificateHashes;
	}
}
