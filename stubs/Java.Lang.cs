// Stand-in for the Android runtime's Java.Lang: Object, the managed peer of a Java object, and the
// bindings of java.lang.Integer, Float, Class and Annotation that the binding calls.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;
using Jvm;

namespace Java.Lang {

	[Register ("java/lang/Object", DoNotGenerateAcw=true)]
	public class Object : IDisposable {

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public virtual JniPeerMembers JniPeerMembers {
			get { return null; }
		}

		protected virtual IntPtr ThresholdClass {
			get { return IntPtr.Zero; }
		}

		protected virtual Type ThresholdType {
			get { return null; }
		}

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			// transfer is ignored and the handle is kept as given. The runtime instead makes a
			// global reference and deletes a transferred local one.
			Handle = value;
			Vm.peers [value] = this;
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			return GetObject<T> (handle, transfer);
		}

		// The peer where it is a T, else a new T; for an interface, the invoker that its [Register] names.
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			if (handle == IntPtr.Zero)
				return null;
			if (Vm.peers.TryGetValue (handle, out var peer) && peer is T found)
				return found;
			var type = typeof (T);
			if (type.IsInterface)
				type = type.Assembly.GetType (type.GetCustomAttribute<RegisterAttribute> ().Connector.Replace ('/', '+'), true);
			var constructor = type.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, new [] { typeof (IntPtr), typeof (JniHandleOwnership) });
			return (T) constructor.Invoke (BindingFlags.DoNotWrapExceptions, null, new object [] { handle, transfer }, null);
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		/// <summary>
		/// Does nothing here, so Handle stays set. The runtime's Dispose releases the Java
		/// reference and sets Handle to IntPtr.Zero.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw=true)]
	public sealed class Integer : Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Integer", typeof (Integer));

		internal Integer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public int IntValue ()
		{
			return _members.InstanceMethods.InvokeAbstractInt32Method ("intValue.()I", this, null);
		}
	}

	[Register ("java/lang/Float", DoNotGenerateAcw=true)]
	public sealed class Float : Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Float", typeof (Float));

		internal Float (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public float FloatValue ()
		{
			return _members.InstanceMethods.InvokeAbstractSingleMethod ("floatValue.()F", this, null);
		}
	}

	[Register ("java/lang/Class", DoNotGenerateAcw=true)]
	public sealed class Class : Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Class", typeof (Class));

		internal Class (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public string Name {
			get { return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod ("getName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef); }
		}
	}
}

namespace Java.Lang.Annotation {

	public interface IAnnotation : IDisposable {

		Class AnnotationType ();

		bool Equals (Object obj);

		int GetHashCode ();

		string ToString ();
	}
}
