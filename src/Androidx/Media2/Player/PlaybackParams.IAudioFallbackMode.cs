/*
 * Binds the Java annotation PlaybackParams$AudioFallbackMode as a memberless C# interface;
 * Register names its invoker.
 */
using System;
using Android.Runtime;

namespace Androidx.Media2.Player {

	public sealed partial class PlaybackParams {

		[Register ("androidx/media2/player/PlaybackParams$AudioFallbackMode", "", "Androidx.Media2.Player.PlaybackParams/IAudioFallbackModeInvoker")]
		public interface IAudioFallbackMode : global::Java.Lang.Annotation.IAnnotation {
		}
	}
}
