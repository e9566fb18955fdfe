// Stand-in for Xamarin.iOS's UIKit namespace: the current device, read from this machine.
using System.Runtime.InteropServices;
using Foundation;

namespace UIKit {
	public class UIDevice : NSObject {
		public static UIDevice CurrentDevice { get; } = new UIDevice ();
		public string SystemName => RuntimeInformation.OSDescription;
		public string Model => RuntimeInformation.OSArchitecture.ToString ();
	}
}
