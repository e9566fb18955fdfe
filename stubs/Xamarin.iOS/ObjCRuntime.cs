// Stand-in for Xamarin.iOS's ObjCRuntime namespace: handles, symbol look-up and selector dispatch over managed objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Foundation;

namespace ObjCRuntime {
	public class NativeAttribute : Attribute {}

	public class LinkWithAttribute : Attribute {
		public LinkWithAttribute (string libraryName) => LibraryName = libraryName;
		public string LibraryName { get; }
	}

	public static class Libraries {
		// The app's own image: the libraries that the loaded assemblies link with.
		public static class __Internal {
			public static readonly IntPtr Handle = Runtime.GetHandle (AppDomain.CurrentDomain.GetAssemblies ()
				.SelectMany (a => a.GetCustomAttributes<LinkWithAttribute> ())
				.Select (l => Assembly.Load (l.LibraryName)).ToArray ());
		}

		internal static IEnumerable<Type> Types (IntPtr image) => ((Assembly []) Runtime.GetObject (image)).SelectMany (a => a.GetExportedTypes ());
	}

	public static class Dlfcn {
		/// <summary>
		/// Reads a public static field named by symbol from the exported types of the assemblies
		/// behind handle, and the first non-null NSString wins; Xamarin.iOS's
		/// Dlfcn.GetStringConstant instead reads a native symbol through dlsym.
		/// </summary>
		public static NSString GetStringConstant (IntPtr handle, string symbol) => Libraries.Types (handle)
			.Select (t => t.GetField (symbol, BindingFlags.Public | BindingFlags.Static)?.GetValue (null) as NSString)
			.FirstOrDefault (s => s != null);
	}

	public static class Class {
		/// <summary>
		/// A name that no exported type registers makes First throw here, whereas the real
		/// Class.GetHandle returns IntPtr.Zero from objc_getClass.
		/// </summary>
		public static IntPtr GetHandle (string name) => Runtime.GetHandle (Libraries.Types (Libraries.__Internal.Handle)
			.First (t => t.GetCustomAttribute<RegisterAttribute> ()?.Name == name));
	}

	public static class Runtime {
		static readonly Dictionary<object, IntPtr> handles = new (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<IntPtr, object> objects = new ();
		static readonly Dictionary<IntPtr, object> peers = new ();

		public static IntPtr GetHandle (object obj)
		{
			lock (objects) {
				if (!handles.TryGetValue (obj, out var handle)) {
					handles [obj] = handle = objects.Count + 1;
					objects [handle] = obj;
				}
				return handle;
			}
		}

		public static object GetObject (IntPtr handle)
		{
			lock (objects)
				return objects [handle];
		}

		public static T GetNSObject<T> (IntPtr handle)
		{
			lock (objects) {
				if (!peers.TryGetValue (handle, out var peer))
					peers [handle] = peer = Activator.CreateInstance (typeof (T), handle);
				return (T) peer;
			}
		}
	}

	public static class Messaging {
		// A class handle gets a static method, any other handle an instance method; an override answers its base's selector.
		public static T Send<T> (IntPtr receiver, string selector, params object [] args)
		{
			var target = Runtime.GetObject (receiver);
			var type = target as Type ?? target.GetType ();
			var method = type.GetMethods (BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance))
				.FirstOrDefault (m => m.GetCustomAttribute<ExportAttribute> (true)?.Selector == selector)
				?? throw new InvalidOperationException ($"Nothing answers the selector {selector}");
			var result = method.Invoke (target is Type ? null : target, args);
			return result is NSObject native && result is not T ? Runtime.GetNSObject<T> (native.Handle) : (T) result;
		}
	}
}
