/*
 * Checks that the media2 PlaybackParams builder keeps speed, pitch and audio fallback mode across
 * three routes: building directly, copying through the builder's copy constructor, and converting
 * from and back to the platform Android.Media.PlaybackParams.
 */
using Androidx.Media2.Player;
using Xunit;

public class PlaybackParamsTests {

	[Fact]
	public void BuildReadsBackTheValuesSetAndNullForTheOthers ()
	{
		var set = new PlaybackParams.Builder ().SetSpeed (1.5f).SetPitch (0.8f).SetAudioFallbackMode (PlaybackParams.AudioFallbackModeFail).Build ();
		Assert.Equal (1.5f, set.Speed.FloatValue ());
		Assert.Equal (0.8f, set.Pitch.FloatValue ());
		Assert.Equal (PlaybackParams.AudioFallbackModeFail, set.AudioFallbackMode.IntValue ());

		// With only speed set, the other getters must return null, not a default value.
		var onlySpeed = new PlaybackParams.Builder ().SetSpeed (3f).Build ();
		Assert.Null (onlySpeed.Pitch);
		Assert.Null (onlySpeed.AudioFallbackMode);
	}

	[Fact]
	public void CopyAndConversionBothWaysKeepTheValues ()
	{
		var original = new PlaybackParams.Builder ().SetSpeed (0.5f).SetPitch (2f).SetAudioFallbackMode (PlaybackParams.AudioFallbackModeMute).Build ();
		var copy = new PlaybackParams.Builder (original).Build ();
		Assert.Equal (0.5f, copy.Speed.FloatValue ());
		Assert.Equal (2f, copy.Pitch.FloatValue ());
		Assert.Equal (PlaybackParams.AudioFallbackModeMute, copy.AudioFallbackMode.IntValue ());

		// The media2 fallback constants are passed to the platform object as they are, so the same
		// value must come back after conversion.
		var fromPlatform = new PlaybackParams.Builder (new Android.Media.PlaybackParams ().SetSpeed (2f).SetPitch (1.25f).SetAudioFallbackMode (PlaybackParams.AudioFallbackModeFail)).Build ();
		Assert.Equal (2f, fromPlatform.Speed.FloatValue ());
		Assert.Equal (1.25f, fromPlatform.Pitch.FloatValue ());
		Assert.Equal (PlaybackParams.AudioFallbackModeFail, fromPlatform.AudioFallbackMode.IntValue ());

		// Converting the copy, not the original, checks the copy and the conversion together.
		var platform = copy.GetPlaybackParams ();
		Assert.Equal (0.5f, platform.Speed);
		Assert.Equal (2f, platform.Pitch);
		Assert.Equal (PlaybackParams.AudioFallbackModeMute, platform.AudioFallbackMode);
	}
}
