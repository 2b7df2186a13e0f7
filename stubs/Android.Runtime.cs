// Stand-in for the Android runtime's Android.Runtime: the attributes that bind C# to Java, and JNIEnv,
// the JNI calls, over the stand-in VM in Vm.cs.
using System;
using System.Reflection;
using Java.Interop;
using Jvm;

namespace Android.Runtime {

	[AttributeUsage (AttributeTargets.All)]
	public sealed class RegisterAttribute : Attribute {

		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector) : this (name)
		{
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }
		public string Signature { get; }
		public string Connector { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership {
		DoNotTransfer,
		TransferLocalRef,
	}

	public class XAPeerMembers : JniPeerMembers {

		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	// Laid out as JniArgumentValue, so that a JValue* reads as one.
	public struct JValue {

		internal JniArgumentValue value;

		public JValue (IntPtr l) { value = new JniArgumentValue (l); }
		public JValue (long j) { value = new JniArgumentValue (j); }
		public JValue (float f) { value = new JniArgumentValue (f); }
	}

	public static class JNINativeWrapper {

		public static Delegate CreateDelegate (Delegate dlg)
		{
			// Returns the delegate unchanged. The Android runtime instead wraps it, so that a
			// managed exception is handed to Java rather than escaping the native call.
			return dlg;
		}
	}

	// Local and global references are the object's one handle, so deleting one releases nothing.
	public static class JNIEnv {

		static global::Jvm.java.lang.Class ClassAt (IntPtr handle)
		{
			return (global::Jvm.java.lang.Class) Vm.Deref (handle);
		}

		public static IntPtr FindClass (string classname)
		{
			return Vm.Ref (global::Jvm.java.lang.Class.Of (Vm.TypeOf (classname)));
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return Vm.Ref (global::Jvm.java.lang.Class.Of (Vm.Deref (jobject).GetType ()));
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return ClassAt (clazz).type.IsInstanceOfType (Vm.Deref (obj));
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return Vm.JniName (Vm.Deref (jobject).GetType ());
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return Vm.Ref (Vm.Find (ClassAt (kls).type, name + "." + signature));
		}

		public static unsafe IntPtr NewObject (IntPtr jclass, IntPtr jmethod, params JValue[] parms)
		{
			fixed (JValue* args = parms)
				return Vm.Ref (Vm.Run (null, (MethodBase) Vm.Deref (jmethod), (JniArgumentValue*) args));
		}

		static unsafe object Call (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return Vm.JavaCall (jobject, Vm.Encode ((MethodBase) Vm.Deref (jmethod)), (JniArgumentValue*) parms);
		}

		public static unsafe IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod)
		{
			return Vm.Ref (Call (jobject, jmethod, null));
		}

		public static unsafe bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			return (bool) Call (jobject, jmethod, parms);
		}

		public static unsafe int CallIntMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (int) Call (jobject, jmethod, null);
		}

		public static unsafe long CallLongMethod (IntPtr jobject, IntPtr jmethod)
		{
			return (long) Call (jobject, jmethod, null);
		}

		public static IntPtr NewArray (byte[] array)
		{
			return Vm.Ref (array?.Clone ());
		}

		public static void CopyArray (IntPtr src, byte[] dest)
		{
			((byte[]) Vm.Deref (src)).CopyTo (dest, 0);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			// transfer and element_type are ignored here, and the array is cloned. The runtime's
			// GetArray also deletes the reference when given TransferLocalRef.
			return (Array) ((Array) Vm.Deref (array_ptr))?.Clone ();
		}

		public static IntPtr ToLocalJniHandle (global::Java.Lang.Object value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static IntPtr NewString (string text)
		{
			return Vm.Ref (text);
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			return (string) Vm.Deref (value);
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return jobject;
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}
	}
}
