// Stand-in for the Android platform's bindings of android.media.PlaybackParams and
// android.media.TimedMetaData: constructors, setters and getters, each a JNI call.
using System;
using Android.Runtime;
using Java.Interop;

namespace Android.Media {

	[Register ("android/media/PlaybackParams", DoNotGenerateAcw=true)]
	public sealed class PlaybackParams : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("android/media/PlaybackParams", typeof (PlaybackParams));

		internal PlaybackParams (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public PlaybackParams () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			SetHandle (_members.InstanceMethods.StartCreateInstance ("()V", GetType (), null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		public float Speed {
			get { return _members.InstanceMethods.InvokeAbstractSingleMethod ("getSpeed.()F", this, null); }
		}

		public float Pitch {
			get { return _members.InstanceMethods.InvokeAbstractSingleMethod ("getPitch.()F", this, null); }
		}

		public int AudioFallbackMode {
			get { return _members.InstanceMethods.InvokeAbstractInt32Method ("getAudioFallbackMode.()I", this, null); }
		}

		unsafe PlaybackParams Set (string encodedMember, JniArgumentValue value)
		{
			var result = _members.InstanceMethods.InvokeAbstractObjectMethod (encodedMember, this, &value);
			return GetObject<PlaybackParams> (result.Handle, JniHandleOwnership.TransferLocalRef);
		}

		public PlaybackParams SetSpeed (float speed)
		{
			return Set ("setSpeed.(F)Landroid/media/PlaybackParams;", new JniArgumentValue (speed));
		}

		public PlaybackParams SetPitch (float pitch)
		{
			return Set ("setPitch.(F)Landroid/media/PlaybackParams;", new JniArgumentValue (pitch));
		}

		public PlaybackParams SetAudioFallbackMode (int audioFallbackMode)
		{
			return Set ("setAudioFallbackMode.(I)Landroid/media/PlaybackParams;", new JniArgumentValue (audioFallbackMode));
		}
	}

	/// <summary>
	/// Only the constructor is bound here, not the getters of android.media.TimedMetaData.
	/// </summary>
	[Register ("android/media/TimedMetaData", DoNotGenerateAcw=true)]
	public sealed class TimedMetaData : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("android/media/TimedMetaData", typeof (TimedMetaData));

		public unsafe TimedMetaData (long timestampUs, byte[] metaData) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			JniArgumentValue* args = stackalloc JniArgumentValue [] { new JniArgumentValue (timestampUs), new JniArgumentValue (JNIEnv.NewArray (metaData)) };
			SetHandle (_members.InstanceMethods.StartCreateInstance ("(J[B)V", GetType (), args).Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}
