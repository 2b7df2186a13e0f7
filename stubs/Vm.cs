// Stand-in for the Java VM under the Android runtime: one handle a Java object for its life, Java
// classes found by name (the C# class Jvm.<package>.<Class>, '$' nesting as '+'), members found by
// name and JNI signature, and Java calls that reach the overrides of a managed peer.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Jvm {

	static class Vm {

		const string Prefix = "Jvm.";

		static readonly List<object> objects = new List<object> { null };
		static readonly Dictionary<object, IntPtr> handles = new Dictionary<object, IntPtr> (ReferenceEqualityComparer.Instance);
		internal static readonly Dictionary<IntPtr, global::Java.Lang.Object> peers = new Dictionary<IntPtr, global::Java.Lang.Object> ();

		static Vm ()
		{
			// As the runtime starts, it registers the binding's type mappings.
			Type.GetType ("Java.Interop.__TypeRegistrations, Androidx.Media2.Player", true).GetMethod ("RegisterPackages").Invoke (null, null);
		}

		internal static IntPtr Ref (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (!handles.TryGetValue (value, out var handle)) {
				handle = objects.Count;
				objects.Add (value);
				handles [value] = handle;
			}
			return handle;
		}

		internal static object Deref (IntPtr handle)
		{
			return objects [(int) handle];
		}

		internal static Type TypeOf (string jniName)
		{
			return jniName == "java/lang/String" ? typeof (string) : jniName == "java/lang/Object" ? typeof (object)
				: Type.GetType (Prefix + jniName.Replace ('/', '.').Replace ('$', '+'), true);
		}

		internal static string JniName (Type type)
		{
			return type == typeof (string) ? "java/lang/String" : type == typeof (object) ? "java/lang/Object"
				: type.FullName.Substring (Prefix.Length).Replace ('.', '/').Replace ('+', '$');
		}

		internal static string Signature (Type type)
		{
			return type == typeof (float) ? "F" : type == typeof (int) ? "I" : type == typeof (long) ? "J" : type == typeof (bool) ? "Z"
				: type == typeof (void) ? "V" : type == typeof (byte[]) ? "[B" : "L" + JniName (type) + ";";
		}

		// "name.(params)return", as the binding names members; a constructor is "<init>".
		internal static string Encode (MethodBase method)
		{
			return (method.IsConstructor ? "<init>" : method.Name) + ".(" + string.Concat (method.GetParameters ().Select (p => Signature (p.ParameterType)))
				+ ")" + Signature ((method as MethodInfo)?.ReturnType ?? typeof (void));
		}

		internal static MethodBase Find (Type type, string member)
		{
			return type.GetConstructors ().Concat<MethodBase> (type.GetMethods ()).FirstOrDefault (m => Encode (m) == member)
				?? throw new MissingMethodException (JniName (type), member);
		}

		static object Argument (Type type, JniArgumentValue value)
		{
			return type == typeof (float) ? (object) value.f : type == typeof (int) ? value.i : type == typeof (long) ? value.j
				: type == typeof (IntPtr) ? value.l : Deref (value.l);
		}

		// Runs the method itself; arguments are read by the types of its parameters.
		internal static unsafe object Run (object self, MethodBase method, JniArgumentValue* args)
		{
			var parameters = method.GetParameters ();
			var values = new object [parameters.Length];
			for (int i = 0; i < values.Length; i++)
				values [i] = Argument (parameters [i].ParameterType, args [i]);
			return method is ConstructorInfo constructor
				? constructor.Invoke (BindingFlags.DoNotWrapExceptions, null, values, null)
				: method.Invoke (self, BindingFlags.DoNotWrapExceptions, null, values, null);
		}

		// A call from Java: where the peer's managed class overrides the member, the runtime's
		// registered native (the connector's delegate) answers; else the Java method runs.
		internal static unsafe object JavaCall (IntPtr handle, string member, JniArgumentValue* args)
		{
			var self = Deref (handle);
			if (peers.TryGetValue (handle, out var peer) && Connector (peer.GetType (), member) is Delegate native) {
				int count = native.Method.GetParameters ().Length;
				JniArgumentValue* all = stackalloc JniArgumentValue [count];
				all [1] = new JniArgumentValue (handle);
				for (int i = 2; i < count; i++)
					all [i] = args [i - 2];
				var result = Run (native.Target, native.Method, all);
				return result is IntPtr reference ? Deref (reference) : result;
			}
			return Run (self, Find (self.GetType (), member), args);
		}

		static Delegate Connector (Type type, string member)
		{
			for (; type.GetCustomAttribute<RegisterAttribute> (false) is not { DoNotGenerateAcw: true }; type = type.BaseType)
				foreach (var method in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					var bound = method.GetBaseDefinition ();
					var register = bound.GetCustomAttribute<RegisterAttribute> ();
					if (bound.DeclaringType != type && register != null && register.Name + "." + register.Signature == member)
						return (Delegate) bound.DeclaringType.GetMethod (register.Connector, BindingFlags.Static | BindingFlags.NonPublic).Invoke (null, null);
				}
			return null;
		}
	}
}
