/*
 * Binds a native library's delegate protocol, whose two required callbacks each receive an
 * NSDictionary of results, and its status enum for use from C#.
 */
using Foundation;
using ObjCRuntime;

namespace TrustDefenderiOS
{
    [BaseType (typeof (NSObject))]
    [Model]
    [Register("TrustDefenderMobileDelegate", false)]
    interface TrustDefenderMobileDelegate
    {
        /// <summary>
        /// Abstract means every delegate subclass must override this callback.
        /// </summary>
        [Abstract]
        [Export ("profileComplete:")]
        void ProfileComplete (NSDictionary profileResults);

        [Abstract]
        [Export ("strongAuthDidCompleteWithResult:")]
        void StrongAuthDidCompleteWithResult (NSDictionary result);
    }

    /// <summary>
    /// Native makes the enum match the platform's native integer width.
    /// </summary>
    [Native]
    public enum CYDAVIKStatusCode : long
    {
        NotYet = 0,
        Ok = 1,
        ConnectionError = 2,
        HostNotFoundError = 3,
        NetworkTimeoutError = 4,
        HostVerificationError = 5,
        InternalError = 6,
        InterruptedError = 7,
        PartialProfile = 8,
        InvalidOrgID = 9
    }
}
