// Plays the host's part: it hands the binding the Java objects that a player would, runs each job
// and prints what comes back.
using System;
using Androidx.Media2.Player;

static string Show (PlaybackParams p)
{
	return $"speed {p.Speed?.FloatValue ().ToString () ?? "null"}, pitch {p.Pitch?.FloatValue ().ToString () ?? "null"}, "
		+ $"audio fallback mode {p.AudioFallbackMode?.IntValue ().ToString () ?? "null"}";
}

var built = new PlaybackParams.Builder ().SetSpeed (1.5f).SetPitch (0.8f).SetAudioFallbackMode (PlaybackParams.AudioFallbackModeMute).Build ();
Console.WriteLine ("built: " + Show (built));
Console.WriteLine ("nothing set: " + Show (new PlaybackParams.Builder ().Build ()));
Console.WriteLine ("copied: " + Show (new PlaybackParams.Builder (built).Build ()));
var converted = new PlaybackParams.Builder (new Android.Media.PlaybackParams ().SetSpeed (2f).SetPitch (1.25f)).Build ();
Console.WriteLine ("from the platform's: " + Show (converted));
var platform = converted.GetPlaybackParams ();
Console.WriteLine ($"back to the platform's: speed {platform.Speed}, pitch {platform.Pitch}, audio fallback mode {platform.AudioFallbackMode}");
