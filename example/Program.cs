// Plays the host's part: it hands the binding the Java objects that a player would, runs each job
// and prints what comes back.
using System;
using Android.Runtime;
using Androidx.Media2.Player;

// Each getter gives a boxed Java value, or null where the builder never set it. The ?. and ?? turn
// that null into the word "null" instead of throwing.
static string Show (PlaybackParams p)
{
	return $"speed {p.Speed?.FloatValue ().ToString () ?? "null"}, pitch {p.Pitch?.FloatValue ().ToString () ?? "null"}, "
		+ $"audio fallback mode {p.AudioFallbackMode?.IntValue ().ToString () ?? "null"}";
}

var built = new PlaybackParams.Builder ().SetSpeed (1.5f).SetPitch (0.8f).SetAudioFallbackMode (PlaybackParams.AudioFallbackModeMute).Build ();
Console.WriteLine ("built: " + Show (built));
// With nothing set, all three Java fields stay null, so this prints null for each of them.
Console.WriteLine ("nothing set: " + Show (new PlaybackParams.Builder ().Build ()));
Console.WriteLine ("copied: " + Show (new PlaybackParams.Builder (built).Build ()));
// The Java builder reads mode, pitch and speed from the platform object, whose getters throw when
// speed or pitch was never set, so both setters are needed here; the unset mode reads as 0, giving
// speed 2, pitch 1.25, mode 0.
var converted = new PlaybackParams.Builder (new Android.Media.PlaybackParams ().SetSpeed (2f).SetPitch (1.25f)).Build ();
Console.WriteLine ("from the platform's: " + Show (converted));
// Only fields that are not null are copied back. All three are set here, so reading Speed and
// Pitch on the result does not throw.
var platform = converted.GetPlaybackParams ();
Console.WriteLine ($"back to the platform's: speed {platform.Speed}, pitch {platform.Pitch}, audio fallback mode {platform.AudioFallbackMode}");

var unknown = MediaTimestamp.TimestampUnknown;
Console.WriteLine ($"unknown timestamp: {unknown.AnchorMediaTimeUs}, {unknown.AnchorSystemNanoTime}, {unknown.MediaClockRate}");
// The player makes a MediaTimestamp in Java and hands it over.
var timestampClass = JNIEnv.FindClass ("androidx/media2/player/MediaTimestamp");
// "(JJF)V" picks the constructor taking two longs and a float, and the JValues fill it in order:
// 5000000 us, 123456789 ns, rate 1.5.
var timestampHandle = JNIEnv.NewObject (timestampClass, JNIEnv.GetMethodID (timestampClass, "<init>", "(JJF)V"), new JValue (5000000L), new JValue (123456789L), new JValue (1.5f));
var timestamp = Java.Lang.Object.GetObject<MediaTimestamp> (timestampHandle, JniHandleOwnership.TransferLocalRef);
Console.WriteLine ($"player's timestamp: {timestamp.AnchorMediaTimeUs} us, {timestamp.AnchorSystemNanoTime} ns, rate {timestamp.MediaClockRate}");

static string Bytes (byte[] bytes)
{
	return bytes == null ? "null" : BitConverter.ToString (bytes);
}

// The second case reads the platform object's getters, so it shows 2000 and 04-05. The third gives
// back null bytes, which Bytes prints as "null".
foreach (var (name, metaData) in new [] {
		("from bytes", new TimedMetaData (1000, new byte [] { 1, 2, 3 })),
		("from the platform's", new TimedMetaData (new Android.Media.TimedMetaData (2000, new byte [] { 4, 5 }))),
		("with null bytes", new TimedMetaData (3000, null)) })
	Console.WriteLine ($"timed metadata {name}: timestamp {metaData.Timestamp}, bytes {Bytes (metaData.GetMetaData ())}");

// Java calls on a managed subclass reach its overrides.
var shifted = new ShiftedMetaData (4000, new byte [] { 1, 2, 3 });
var metaDataClass = JNIEnv.FindClass ("androidx/media2/player/TimedMetaData");
// The call goes through Java, yet it lands in ShiftedMetaData's override, so 4000 comes back as
// 4500.
var javaTimestamp = JNIEnv.CallLongMethod (shifted.Handle, JNIEnv.GetMethodID (metaDataClass, "getTimestamp", "()J"));
var javaBytes = JNIEnv.CallObjectMethod (shifted.Handle, JNIEnv.GetMethodID (metaDataClass, "getMetaData", "()[B"));
Console.WriteLine ($"Java calls on the subclass: timestamp {javaTimestamp}, bytes {Bytes ((byte[]) JNIEnv.GetArray (javaBytes, JniHandleOwnership.TransferLocalRef, typeof (byte)))}");

// The player hands over its annotation objects; another object is refused.
var proxyClass = JNIEnv.FindClass ("jdk/proxy/AudioFallbackModeProxy");
var proxyConstructor = JNIEnv.GetMethodID (proxyClass, "<init>", "()V");
var mode = Java.Lang.Object.GetObject<PlaybackParams.IAudioFallbackMode> (JNIEnv.NewObject (proxyClass, proxyConstructor), JniHandleOwnership.TransferLocalRef);
var otherMode = Java.Lang.Object.GetObject<Java.Lang.Object> (JNIEnv.NewObject (proxyClass, proxyConstructor), JniHandleOwnership.TransferLocalRef);
// The proxy's equals accepts any AudioFallbackMode, so it equals otherMode but not built. Its hash
// is 0, and it prints as @ plus its Java name and ().
Console.WriteLine ($"annotation: {mode.AnnotationType ().Name}, {mode.ToString ()}, hash {mode.GetHashCode ()}, "
	+ $"equals another {mode.Equals (otherMode)}, equals params {mode.Equals (built)}");
try {
	// built's peer is a PlaybackParams, not an IAudioFallbackMode, so GetObject builds the wrapper
	// over a handle whose Java object does not implement the annotation.
	Java.Lang.Object.GetObject<PlaybackParams.IAudioFallbackMode> (built.Handle, JniHandleOwnership.DoNotTransfer);
} catch (InvalidCastException e) {
	Console.WriteLine ("params as annotation: " + e.Message);
}
mode.Dispose ();

class ShiftedMetaData : TimedMetaData {

	public ShiftedMetaData (long timestampUs, byte[] metaData) : base (timestampUs, metaData)
	{
	}

	public override long Timestamp {
		// base.Timestamp runs the Java getter itself, not this override, so 4000 becomes 4500
		// without recursing.
		get { return base.Timestamp + 500; }
	}

	public override byte[] GetMetaData ()
	{
		var bytes = base.GetMetaData ();
		// The array is reversed in place, so 01-02-03 comes back as 03-02-01.
		Array.Reverse (bytes);
		return bytes;
	}
}
