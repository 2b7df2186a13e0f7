/*
 * Wraps a Java TimedMetaData, a timestamp paired with a byte payload, which .NET can create from a
 * platform android.media.TimedMetaData or from a timestamp and a byte array. Timestamp and
 * GetMetaData are virtual. Called from .NET, they invoke the Java method. The registered handlers
 * route Java calls back through n_GetTimestamp and n_GetMetaData, which find the managed peer and
 * call the property or method, so a managed subclass can override them.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Androidx.Media2.Player {

	[Register ("androidx/media2/player/TimedMetaData", DoNotGenerateAcw=true)]
	public class TimedMetaData : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/media2/player/TimedMetaData", typeof (TimedMetaData));

		static Delegate cb_getTimestamp;
		static Delegate cb_getMetaData;

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Protected so that subclasses can wrap an existing Java reference.
		/// </summary>
		protected TimedMetaData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "(Landroid/media/TimedMetaData;)V", "")]
		public unsafe TimedMetaData (global::Android.Media.TimedMetaData timedMetaData) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(Landroid/media/TimedMetaData;)V";
			if (Handle != IntPtr.Zero)
				return;
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (timedMetaData == null ? IntPtr.Zero : timedMetaData.Handle);
				var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
				SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
			} finally {
				GC.KeepAlive (timedMetaData);
			}
		}

		[Register (".ctor", "(J[B)V", "")]
		public unsafe TimedMetaData (long timestampUs, byte[] metaData) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			const string signature = "(J[B)V";
			if (Handle != IntPtr.Zero)
				return;
			// The managed bytes are copied into a new Java byte array, whose local reference is
			// passed as the second constructor argument.
			IntPtr native_metaData = JNIEnv.NewArray (metaData);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (timestampUs);
				__args [1] = new JniArgumentValue (native_metaData);
				var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
				SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
			} finally {
				// After construction, the Java array's contents are copied back into metaData and
				// its local reference is released; when metaData is null, this step is skipped.
				if (metaData != null) {
					JNIEnv.CopyArray (native_metaData, metaData);
					JNIEnv.DeleteLocalRef (native_metaData);
				}
				GC.KeepAlive (metaData);
			}
		}

		static Delegate GetGetTimestampHandler ()
		{
			if (cb_getTimestamp == null)
				cb_getTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetTimestamp);
			return cb_getTimestamp;
		}

		static long n_GetTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TimedMetaData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the virtual property, so an override in a managed subclass supplies the value
			// Java receives.
			return __this.Timestamp;
		}

		public virtual long Timestamp {
			[Register ("getTimestamp", "()J", "GetGetTimestampHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getTimestamp.()J", this, null);
			}
		}

		static Delegate GetGetMetaDataHandler ()
		{
			if (cb_getMetaData == null)
				cb_getMetaData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMetaData);
			return cb_getMetaData;
		}

		static IntPtr n_GetMetaData (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<TimedMetaData> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The managed result is copied into a new Java byte array, which is returned to the
			// Java caller.
			return JNIEnv.NewArray (__this.GetMetaData ());
		}

		[Register ("getMetaData", "()[B", "GetGetMetaDataHandler")]
		public virtual byte[] GetMetaData ()
		{
			var result = _members.InstanceMethods.InvokeVirtualObjectMethod ("getMetaData.()[B", this, null);
			// GetArray turns the returned Java byte array into a managed byte[] and, through
			// TransferLocalRef, takes over its local reference.
			return (byte[]) JNIEnv.GetArray (result.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}
	}
}
