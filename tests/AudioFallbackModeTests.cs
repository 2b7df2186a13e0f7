/*
 * Checks that a Java object created through JNI can be wrapped as
 * PlaybackParams.IAudioFallbackMode and that its annotation calls return the Java results. It also
 * checks that an unrelated Java object is refused by that wrapping. NewAnnotation supplies fresh
 * handles for both wrappers in the test.
 */
using System;
using Android.Runtime;
using Androidx.Media2.Player;
using Xunit;

public class AudioFallbackModeTests {

	/// <summary>
	/// Calls the proxy class's no-argument constructor and returns a new local reference, which the
	/// caller must take ownership of.
	/// </summary>
	static IntPtr NewAnnotation ()
	{
		var klass = JNIEnv.FindClass ("jdk/proxy/AudioFallbackModeProxy");
		return JNIEnv.NewObject (klass, JNIEnv.GetMethodID (klass, "<init>", "()V"));
	}

	[Fact]
	public void AnnotationCallsReachJavaAndOtherObjectsAreRefused ()
	{
		// TransferLocalRef gives the local reference from NewAnnotation to the wrapper, so nothing
		// else has to release it.
		var mode = Java.Lang.Object.GetObject<PlaybackParams.IAudioFallbackMode> (NewAnnotation (), JniHandleOwnership.TransferLocalRef);
		var other = Java.Lang.Object.GetObject<Java.Lang.Object> (NewAnnotation (), JniHandleOwnership.TransferLocalRef);
		var playbackParams = new PlaybackParams.Builder ().Build ();
		Assert.Equal ("androidx.media2.player.PlaybackParams$AudioFallbackMode", mode.AnnotationType ().Name);
		Assert.Equal ("@androidx.media2.player.PlaybackParams$AudioFallbackMode()", mode.ToString ());
		Assert.Equal (0, mode.GetHashCode ());
		// The two instances come from separate NewAnnotation calls, yet they still compare equal.
		Assert.True (mode.Equals (other));
		Assert.False (mode.Equals (playbackParams));
		mode.Dispose ();

		// DoNotTransfer leaves the handle owned by playbackParams. The wrapping throws, and the
		// message names that object's Java class.
		var refused = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<PlaybackParams.IAudioFallbackMode> (playbackParams.Handle, JniHandleOwnership.DoNotTransfer));
		Assert.Contains ("androidx/media2/player/PlaybackParams'", refused.Message);
	}
}
