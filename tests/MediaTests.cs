/*
 * Tests the MediaTimestamp and TimedMetaData bindings. The MediaTimestamp test reads timestamps
 * from the Java constant and from an object built through JNI. The TimedMetaData test shows that
 * byte arrays are copied on the way in and out, and that null is kept. The last test shows that
 * Java-side calls reach managed overrides in a subclass.
 */
using Android.Runtime;
using Androidx.Media2.Player;
using Xunit;

public class MediaTests {

	[Fact]
	public void TimestampsReadTheJavaValues ()
	{
		var unknown = MediaTimestamp.TimestampUnknown;
		Assert.Equal ((-1L, -1L, 0f), (unknown.AnchorMediaTimeUs, unknown.AnchorSystemNanoTime, unknown.MediaClockRate));

		var klass = JNIEnv.FindClass ("androidx/media2/player/MediaTimestamp");
		// The "(JJF)V" constructor takes two longs and a float, in the same order as the three
		// JValue arguments.
		var handle = JNIEnv.NewObject (klass, JNIEnv.GetMethodID (klass, "<init>", "(JJF)V"), new JValue (7L), new JValue (8L), new JValue (0.5f));
		var timestamp = Java.Lang.Object.GetObject<MediaTimestamp> (handle, JniHandleOwnership.TransferLocalRef);
		Assert.Equal ((7L, 8L, 0.5f), (timestamp.AnchorMediaTimeUs, timestamp.AnchorSystemNanoTime, timestamp.MediaClockRate));
	}

	[Fact]
	public void TimedMetaDataReadsBackCopiesAndKeepsNull ()
	{
		var bytes = new byte [] { 1, 2 };
		var metaData = new TimedMetaData (10, bytes);
		// Changing the source array after construction, and the returned array after reading,
		// leaves the stored bytes at {1, 2}. So the data is copied both ways.
		bytes [0] = 9;
		var read = metaData.GetMetaData ();
		read [1] = 9;
		Assert.Equal (10, metaData.Timestamp);
		Assert.Equal (new byte [] { 1, 2 }, metaData.GetMetaData ());

		var fromPlatform = new TimedMetaData (new Android.Media.TimedMetaData (20, new byte [] { 3 }));
		Assert.Equal (20, fromPlatform.Timestamp);
		Assert.Equal (new byte [] { 3 }, fromPlatform.GetMetaData ());

		Assert.Null (new TimedMetaData (30, null).GetMetaData ());
	}

	/// <summary>
	/// The overrides give results that differ from the base class. With timestamp 21 and three
	/// bytes, the Timestamp property gives 42 and the metadata becomes {3}.
	/// </summary>
	class Doubled : TimedMetaData {

		public Doubled (long timestampUs, byte[] metaData) : base (timestampUs, metaData)
		{
		}

		public override long Timestamp {
			get { return base.Timestamp * 2; }
		}

		public override byte[] GetMetaData ()
		{
			return new byte [] { (byte) base.GetMetaData ().Length };
		}
	}

	[Fact]
	public void JavaCallsReachOverrides ()
	{
		var metaData = new Doubled (21, new byte [] { 1, 2, 3 });
		var klass = JNIEnv.FindClass ("androidx/media2/player/TimedMetaData");
		// The Java method is looked up on the Java class and called on the subclass's handle. It
		// returns 42, not 21, so the call reaches the override.
		Assert.Equal (42, JNIEnv.CallLongMethod (metaData.Handle, JNIEnv.GetMethodID (klass, "getTimestamp", "()J")));
		var bytes = JNIEnv.CallObjectMethod (metaData.Handle, JNIEnv.GetMethodID (klass, "getMetaData", "()[B"));
		// GetArray takes the returned local reference and copies it into a managed byte array.
		Assert.Equal (new byte [] { 3 }, JNIEnv.GetArray (bytes, JniHandleOwnership.TransferLocalRef, typeof (byte)));
	}
}
