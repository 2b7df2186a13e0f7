/*
 * Wraps a Java MediaTimestamp so .NET code can read its anchor times and clock rate. Each property
 * calls the matching Java getter through the shared JNI member table. The static TimestampUnknown
 * reads a Java static field and wraps it in a managed peer.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Androidx.Media2.Player {

	[Register ("androidx/media2/player/MediaTimestamp", DoNotGenerateAcw=true)]
	public sealed class MediaTimestamp : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("androidx/media2/player/MediaTimestamp", typeof (MediaTimestamp));

		[Register ("TIMESTAMP_UNKNOWN")]
		public static MediaTimestamp TimestampUnknown {
			get {
				// The static field is read again on every access rather than cached, so each call
				// produces a new local reference.
				var value = _members.StaticFields.GetObjectValue ("TIMESTAMP_UNKNOWN.Landroidx/media2/player/MediaTimestamp;");
				// TransferLocalRef hands that local reference to the returned wrapper, which then
				// takes over releasing it.
				return global::Java.Lang.Object.GetObject<MediaTimestamp> (value.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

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

		internal MediaTimestamp (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public long AnchorMediaTimeUs {
			[Register ("getAnchorMediaTimeUs", "()J", "")]
			get {
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getAnchorMediaTimeUs.()J", this, null);
			}
		}

		public long AnchorSystemNanoTime {
			[Register ("getAnchorSystemNanoTime", "()J", "")]
			get {
				return _members.InstanceMethods.InvokeAbstractInt64Method ("getAnchorSystemNanoTime.()J", this, null);
			}
		}

		public float MediaClockRate {
			[Register ("getMediaClockRate", "()F", "")]
			get {
				return _members.InstanceMethods.InvokeAbstractSingleMethod ("getMediaClockRate.()F", this, null);
			}
		}
	}
}
