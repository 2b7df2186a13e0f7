// Stand-in for the Java classes behind the binding: plain C# classes under the Java names of their
// classes, methods and fields, keeping the state that the Java objects keep.
using System;
using System.Collections.Generic;
using Jvm;

namespace Jvm.java.lang {

	public sealed class Class {

		static readonly Dictionary<Type, Class> classes = new Dictionary<Type, Class> ();

		internal readonly Type type;

		Class (Type type)
		{
			this.type = type;
		}

		internal static Class Of (Type type)
		{
			if (!classes.TryGetValue (type, out var found))
				classes [type] = found = new Class (type);
			return found;
		}

		public string getName ()
		{
			return Vm.JniName (type).Replace ('/', '.');
		}
	}

	public sealed class Integer {

		readonly int value;

		public Integer (int value)
		{
			this.value = value;
		}

		public int intValue ()
		{
			return value;
		}
	}

	public sealed class Float {

		readonly float value;

		public Float (float value)
		{
			this.value = value;
		}

		public float floatValue ()
		{
			return value;
		}
	}
}

namespace Jvm.android.media {

	public sealed class PlaybackParams {

		float? speed, pitch;
		int audioFallbackMode;

		public PlaybackParams setSpeed (float speed)
		{
			this.speed = speed;
			return this;
		}

		public PlaybackParams setPitch (float pitch)
		{
			this.pitch = pitch;
			return this;
		}

		public PlaybackParams setAudioFallbackMode (int audioFallbackMode)
		{
			this.audioFallbackMode = audioFallbackMode;
			return this;
		}

		public float getSpeed ()
		{
			// An unset speed throws InvalidOperationException here, where Android's PlaybackParams
			// throws IllegalStateException("speed not set").
			return speed ?? throw new InvalidOperationException ("speed not set");
		}

		public float getPitch ()
		{
			// Likewise, Android throws IllegalStateException("pitch not set") here.
			return pitch ?? throw new InvalidOperationException ("pitch not set");
		}

		public int getAudioFallbackMode ()
		{
			return audioFallbackMode;
		}
	}


	public sealed class TimedMetaData {

		readonly long timestampUs;
		readonly byte[] metaData;

		public TimedMetaData (long timestampUs, byte[] metaData)
		{
			this.timestampUs = timestampUs;
			this.metaData = metaData;
		}

		public long getTimestamp ()
		{
			return timestampUs;
		}

		public byte[] getMetaData ()
		{
			return metaData;
		}
	}
}

namespace Jvm.androidx.media2.player {

	public sealed class PlaybackParams {

		readonly java.lang.Integer audioFallbackMode;
		readonly java.lang.Float pitch, speed;

		PlaybackParams (java.lang.Integer audioFallbackMode, java.lang.Float pitch, java.lang.Float speed)
		{
			this.audioFallbackMode = audioFallbackMode;
			this.pitch = pitch;
			this.speed = speed;
		}

		public java.lang.Integer getAudioFallbackMode ()
		{
			return audioFallbackMode;
		}

		public java.lang.Float getPitch ()
		{
			return pitch;
		}

		public java.lang.Float getSpeed ()
		{
			return speed;
		}

		public android.media.PlaybackParams getPlaybackParams ()
		{
			var platform = new android.media.PlaybackParams ();
			if (audioFallbackMode != null)
				platform.setAudioFallbackMode (audioFallbackMode.intValue ());
			if (pitch != null)
				platform.setPitch (pitch.floatValue ());
			if (speed != null)
				platform.setSpeed (speed.floatValue ());
			return platform;
		}

		public sealed class Builder {

			java.lang.Integer audioFallbackMode;
			java.lang.Float pitch, speed;

			public Builder ()
			{
			}

			public Builder (PlaybackParams playbackParams)
			{
				audioFallbackMode = playbackParams.audioFallbackMode;
				pitch = playbackParams.pitch;
				speed = playbackParams.speed;
			}

			public Builder (android.media.PlaybackParams playbackParams)
			{
				setAudioFallbackMode (playbackParams.getAudioFallbackMode ()).setPitch (playbackParams.getPitch ()).setSpeed (playbackParams.getSpeed ());
			}

			public Builder setAudioFallbackMode (int audioFallbackMode)
			{
				this.audioFallbackMode = new java.lang.Integer (audioFallbackMode);
				return this;
			}

			public Builder setPitch (float pitch)
			{
				this.pitch = new java.lang.Float (pitch);
				return this;
			}

			public Builder setSpeed (float speed)
			{
				this.speed = new java.lang.Float (speed);
				return this;
			}

			public PlaybackParams build ()
			{
				return new PlaybackParams (audioFallbackMode, pitch, speed);
			}
		}

		public interface AudioFallbackMode {
		}
	}


	public sealed class MediaTimestamp {

		public static readonly MediaTimestamp TIMESTAMP_UNKNOWN = new MediaTimestamp (-1, -1, 0.0f);

		readonly long anchorMediaTimeUs, anchorSystemNanoTime;
		readonly float mediaClockRate;

		public MediaTimestamp (long anchorMediaTimeUs, long anchorSystemNanoTime, float mediaClockRate)
		{
			this.anchorMediaTimeUs = anchorMediaTimeUs;
			this.anchorSystemNanoTime = anchorSystemNanoTime;
			this.mediaClockRate = mediaClockRate;
		}

		public long getAnchorMediaTimeUs ()
		{
			return anchorMediaTimeUs;
		}

		public long getAnchorSystemNanoTime ()
		{
			return anchorSystemNanoTime;
		}

		public float getMediaClockRate ()
		{
			return mediaClockRate;
		}
	}

	public sealed class TimedMetaData {

		readonly long timestampUs;
		readonly byte[] metaData;

		public TimedMetaData (long timestampUs, byte[] metaData)
		{
			this.timestampUs = timestampUs;
			this.metaData = metaData;
		}

		public TimedMetaData (android.media.TimedMetaData timedMetaData) : this (timedMetaData.getTimestamp (), timedMetaData.getMetaData ())
		{
		}

		public long getTimestamp ()
		{
			return timestampUs;
		}

		public byte[] getMetaData ()
		{
			return metaData;
		}
	}
}

namespace Jvm.jdk.proxy {

	// What the JVM makes for an AudioFallbackMode annotation: a proxy class that implements it.
	public sealed class AudioFallbackModeProxy : androidx.media2.player.PlaybackParams.AudioFallbackMode {

		public java.lang.Class annotationType ()
		{
			return java.lang.Class.Of (typeof (androidx.media2.player.PlaybackParams.AudioFallbackMode));
		}

		public bool equals (object other)
		{
			return other is androidx.media2.player.PlaybackParams.AudioFallbackMode;
		}

		// The annotation has no members.
		public int hashCode ()
		{
			return 0;
		}

		public string toString ()
		{
			return "@" + annotationType ().getName () + "()";
		}
	}
}
