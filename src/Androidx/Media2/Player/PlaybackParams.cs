/*
 * Wraps the Java PlaybackParams and its Builder so .NET code can read and set speed, pitch and
 * audio fallback mode. The getters call Java through the shared member table and return boxed Java
 * numbers, not primitives. A Builder is created in .NET, either empty or seeded from a platform or
 * androidx PlaybackParams, then configured with chained setters and finished with Build.
 * IAudioFallbackModeInvoker lets a Java object implementing the AudioFallbackMode annotation be
 * used through the managed interface, looking up Java method IDs on its own class the first time
 * each method is called.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Androidx.Media2.Player {

	[Register ("androidx/media2/player/PlaybackParams", DoNotGenerateAcw=true)]
	public sealed partial class PlaybackParams : global::Java.Lang.Object {

		/// <summary>
		/// The three fallback constants are plain ints passed to Builder.SetAudioFallbackMode; for
		/// example, AudioFallbackModeMute sends 1 to Java.
		/// </summary>
		[Register ("AUDIO_FALLBACK_MODE_DEFAULT")]
		public const int AudioFallbackModeDefault = 0;

		[Register ("AUDIO_FALLBACK_MODE_FAIL")]
		public const int AudioFallbackModeFail = 2;

		[Register ("AUDIO_FALLBACK_MODE_MUTE")]
		public const int AudioFallbackModeMute = 1;

		/// <summary>
		/// One member table per class, keyed by the slash-form Java class name, caches the class
		/// and method lookups used by every getter below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/media2/player/PlaybackParams", typeof (PlaybackParams));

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

		internal PlaybackParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public global::Java.Lang.Integer AudioFallbackMode {
			[Register ("getAudioFallbackMode", "()Ljava/lang/Integer;", "")]
			get {
				// The Java getter returns a boxed Integer. Its local reference goes to the wrapper
				// through TransferLocalRef, so the caller has nothing to free.
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getAudioFallbackMode.()Ljava/lang/Integer;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Java.Lang.Float Pitch {
			[Register ("getPitch", "()Ljava/lang/Float;", "")]
			get {
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPitch.()Ljava/lang/Float;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public global::Java.Lang.Float Speed {
			[Register ("getSpeed", "()Ljava/lang/Float;", "")]
			get {
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getSpeed.()Ljava/lang/Float;", this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Float> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("getPlaybackParams", "()Landroid/media/PlaybackParams;", "")]
		public global::Android.Media.PlaybackParams GetPlaybackParams ()
		{
			// Converts to the platform android.media.PlaybackParams by calling Java and wrapping
			// the result the same way the getters do.
			var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("getPlaybackParams.()Landroid/media/PlaybackParams;", this, null);
			return global::Java.Lang.Object.GetObject<global::Android.Media.PlaybackParams> (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Adapts any Java object implementing the AudioFallbackMode annotation to the managed
		/// IAudioFallbackMode interface. The static cb_ fields cache the delegates that Java calls
		/// back into. The instance id_ fields cache method IDs looked up against class_ref.
		/// </summary>
		[Register ("androidx/media2/player/PlaybackParams$AudioFallbackMode", DoNotGenerateAcw=true)]
		internal class IAudioFallbackModeInvoker : global::Java.Lang.Object, IAudioFallbackMode {

			static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/media2/player/PlaybackParams$AudioFallbackMode", typeof (IAudioFallbackModeInvoker));

			static Delegate cb_annotationType;
			static Delegate cb_equals_Ljava_lang_Object_;
			static Delegate cb_hashCode;
			static Delegate cb_toString;

			/// <summary>
			/// A global reference to the runtime class of this particular Java object, not to the
			/// annotation type. It is created in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;
			IntPtr id_annotationType;
			IntPtr id_equals_Ljava_lang_Object_;
			IntPtr id_hashCode;
			IntPtr id_toString;

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public static IAudioFallbackMode GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IAudioFallbackMode> (handle, transfer);
			}

			/// <summary>
			/// Validate runs before the base constructor because it is evaluated as the base
			/// argument. A handle of the wrong Java type therefore throws InvalidCastException
			/// before any wrapper state is set up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								JNIEnv.GetClassNameFromInstance (handle), "androidx.media2.player.PlaybackParams.AudioFallbackMode"));
				return handle;
			}

			protected override void Dispose (bool disposing)
			{
				// The class reference is deleted once and then zeroed, so a second Dispose does
				// not delete it again; the base class then releases the object handle.
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IAudioFallbackModeInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only for the current
				// JNI frame. It is promoted to a global reference for the wrapper's lifetime, and
				// the local one is deleted at once.
				IntPtr localRef = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (localRef);
				JNIEnv.DeleteLocalRef (localRef);
			}

			static Delegate GetAnnotationTypeHandler ()
			{
				// The callback delegate is built on first request and kept in a static field.
				// Every later request returns the same delegate, and it stays reachable while Java
				// may call it.
				if (cb_annotationType == null)
					cb_annotationType = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AnnotationType);
				return cb_annotationType;
			}

			static IntPtr n_AnnotationType (IntPtr jnienv, IntPtr native__this)
			{
				// Called from Java. native__this belongs to the Java caller, so DoNotTransfer
				// leaves it unreleased while the managed peer is looked up.
				var __this = global::Java.Lang.Object.GetObject<IAudioFallbackMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return JNIEnv.ToLocalJniHandle (__this.AnnotationType ());
			}

			public global::Java.Lang.Class AnnotationType ()
			{
				// The method ID is resolved on first call and cached per instance, against the
				// object's runtime class rather than the interface.
				if (id_annotationType == IntPtr.Zero)
					id_annotationType = JNIEnv.GetMethodID (class_ref, "annotationType", "()Ljava/lang/Class;");
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (JNIEnv.CallObjectMethod (Handle, id_annotationType), JniHandleOwnership.TransferLocalRef);
			}

			static Delegate GetEquals_Ljava_lang_Object_Handler ()
			{
				if (cb_equals_Ljava_lang_Object_ == null)
					cb_equals_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Equals_Ljava_lang_Object_);
				return cb_equals_Ljava_lang_Object_;
			}

			static bool n_Equals_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_obj)
			{
				var __this = global::Java.Lang.Object.GetObject<IAudioFallbackMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				var obj = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_obj, JniHandleOwnership.DoNotTransfer);
				return __this.Equals (obj);
			}

			public new unsafe bool Equals (global::Java.Lang.Object obj)
			{
				if (id_equals_Ljava_lang_Object_ == IntPtr.Zero)
					id_equals_Ljava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "equals", "(Ljava/lang/Object;)Z");
				// There is one argument slot on the stack; a null obj is passed to Java as a null
				// reference rather than failing.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (obj == null ? IntPtr.Zero : obj.Handle);
				return JNIEnv.CallBooleanMethod (Handle, id_equals_Ljava_lang_Object_, __args);
			}

			static Delegate GetGetHashCodeHandler ()
			{
				if (cb_hashCode == null)
					cb_hashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHashCode);
				return cb_hashCode;
			}

			static int n_GetHashCode (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<IAudioFallbackMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				return __this.GetHashCode ();
			}

			public new int GetHashCode ()
			{
				if (id_hashCode == IntPtr.Zero)
					id_hashCode = JNIEnv.GetMethodID (class_ref, "hashCode", "()I");
				return JNIEnv.CallIntMethod (Handle, id_hashCode);
			}

			static Delegate GetToStringHandler ()
			{
				if (cb_toString == null)
					cb_toString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToString);
				return cb_toString;
			}

			static IntPtr n_ToString (IntPtr jnienv, IntPtr native__this)
			{
				var __this = global::Java.Lang.Object.GetObject<IAudioFallbackMode> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				// NewString creates a Java string from the managed result and returns its
				// reference to the Java caller.
				return JNIEnv.NewString (__this.ToString ());
			}

			public new string ToString ()
			{
				if (id_toString == IntPtr.Zero)
					id_toString = JNIEnv.GetMethodID (class_ref, "toString", "()Ljava/lang/String;");
				// TransferLocalRef lets GetString release the local reference to the Java string
				// after converting it.
				return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_toString), JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// A managed handle on a Java builder. Each setter forwards straight to Java, and Build
		/// asks Java for the finished PlaybackParams.
		/// </summary>
		[Register ("androidx/media2/player/PlaybackParams$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

			static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/media2/player/PlaybackParams$Builder", typeof (Builder));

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

			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register (".ctor", "()V", "")]
			public Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string signature = "()V";
				// After the base call, a nonzero Handle means a Java object is already attached,
				// so no second Java instance is created.
				if (Handle != IntPtr.Zero)
					return;
				// StartCreateInstance yields the new object's reference, SetHandle makes this
				// wrapper own it, and FinishCreateInstance completes construction with the same
				// arguments. They run in this order so the wrapper holds its handle before
				// construction finishes.
				var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), null);
				SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (signature, this, null);
			}

			[Register (".ctor", "(Landroid/media/PlaybackParams;)V", "")]
			public unsafe Builder (global::Android.Media.PlaybackParams playbackParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string signature = "(Landroid/media/PlaybackParams;)V";
				if (Handle != IntPtr.Zero)
					return;
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (playbackParams == null ? IntPtr.Zero : playbackParams.Handle);
					var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					// Keeps the argument reachable until the Java constructor has used its handle,
					// so it cannot be finalized and its Java object released during the call.
					GC.KeepAlive (playbackParams);
				}
			}

			[Register (".ctor", "(Landroidx/media2/player/PlaybackParams;)V", "")]
			public unsafe Builder (PlaybackParams playbackParams) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				const string signature = "(Landroidx/media2/player/PlaybackParams;)V";
				if (Handle != IntPtr.Zero)
					return;
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (playbackParams == null ? IntPtr.Zero : playbackParams.Handle);
					var instance = _members.InstanceMethods.StartCreateInstance (signature, GetType (), __args);
					SetHandle (instance.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (signature, this, __args);
				} finally {
					GC.KeepAlive (playbackParams);
				}
			}

			[Register ("build", "()Landroidx/media2/player/PlaybackParams;", "")]
			public PlaybackParams Build ()
			{
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Landroidx/media2/player/PlaybackParams;", this, null);
				return global::Java.Lang.Object.GetObject<PlaybackParams> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Each setter sends one primitive to Java and wraps the Builder that Java returns, so
			/// calls chain, as in new Builder().SetSpeed(1.5f).SetPitch(1f).Build().
			/// </summary>
			[Register ("setAudioFallbackMode", "(I)Landroidx/media2/player/PlaybackParams$Builder;", "")]
			public unsafe Builder SetAudioFallbackMode (int audioFallbackMode)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (audioFallbackMode);
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("setAudioFallbackMode.(I)Landroidx/media2/player/PlaybackParams$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<Builder> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setPitch", "(F)Landroidx/media2/player/PlaybackParams$Builder;", "")]
			public unsafe Builder SetPitch (float pitch)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (pitch);
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("setPitch.(F)Landroidx/media2/player/PlaybackParams$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<Builder> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register ("setSpeed", "(F)Landroidx/media2/player/PlaybackParams$Builder;", "")]
			public unsafe Builder SetSpeed (float speed)
			{
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (speed);
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod ("setSpeed.(F)Landroidx/media2/player/PlaybackParams$Builder;", this, __args);
				return global::Java.Lang.Object.GetObject<Builder> (result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
