// Stand-in for Xamarin.iOS's Foundation namespace: the binding attributes and the few Foundation types the binding uses.
using System;
using System.Collections.Generic;
using System.Linq;
using ObjCRuntime;

namespace Foundation {
	public class BaseTypeAttribute : Attribute { public BaseTypeAttribute (Type type) {} }
	public class ModelAttribute : Attribute {}
	public class ProtocolAttribute : Attribute {}
	public class AbstractAttribute : Attribute {}
	public class StaticAttribute : Attribute {}
	public class FieldAttribute : Attribute { public FieldAttribute (string symbolName, string libraryName) {} }

	public class RegisterAttribute : Attribute {
		public RegisterAttribute (string name, bool isWrapper = true) => Name = name;
		public string Name { get; }
	}

	public class ExportAttribute : Attribute {
		public ExportAttribute (string selector) => Selector = selector;
		public string Selector { get; }
	}

	public class NSObject {
		readonly IntPtr handle;
		// Made in managed code: the object is its own native peer.
		public NSObject () {}
		// A bound class wrapping a native object.
		public NSObject (IntPtr handle) => this.handle = handle;
		public IntPtr Handle => handle == IntPtr.Zero ? Runtime.GetHandle (this) : handle;
	}

	public class NSString : NSObject {
		readonly string value;
		public NSString (string value) => this.value = value;
		public override string ToString () => value;
		public override bool Equals (object obj) => obj is NSString other && other.value == value;
		public override int GetHashCode () => value.GetHashCode ();
	}

	public class NSNumber : NSObject {
		public NSNumber (long value) => Int64Value = value;
		public long Int64Value { get; }
	}

	public class NSDictionary : NSObject {
		readonly Dictionary<NSObject, NSObject> items = new ();
		public NSDictionary () {}
		// Keys and values alternate: first is a key, second its value, and so on.
		public NSDictionary (NSObject first, NSObject second, params NSObject [] args)
		{
			items [first] = second;
			for (int i = 0; i + 1 < args.Length; i += 2)
				items [args [i]] = args [i + 1];
		}
		public NSObject this [NSObject key] => items.TryGetValue (key, out var value) ? value : null;
		public NSObject [] Keys => items.Keys.ToArray ();
	}
}
