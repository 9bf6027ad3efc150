// Stand-in for the Unity engine: audio that makes no sound but keeps time in game time.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float start, pausedAt, shotEnd;
        bool on, paused;
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool loop;

        float Length => clip ? clip.length : 0;
        float Played => paused ? pausedAt : GameLoop.Time - start;

        // Playing from Play until the clip's length has run in game time (or a one-shot's).
        public bool isPlaying => on && !paused && (loop || Played < Length) || GameLoop.Time < shotEnd;

        public float time => !on ? 0 : loop && Length > 0 ? Played % Length : Math.Min(Played, Length);

        public void Play() { on = clip; paused = false; start = GameLoop.Time; }
        public void Pause() { if (on && !paused) { pausedAt = Played; paused = true; } }
        public void UnPause() { if (paused) { paused = false; start = GameLoop.Time - pausedAt; } }
        public void Stop() { on = paused = false; shotEnd = 0; }
        public void PlayOneShot(AudioClip clip) { if (clip) shotEnd = Math.Max(shotEnd, GameLoop.Time + clip.length); }
    }
}

namespace UnityEngine.Audio
{
    // Only so that `using UnityEngine.Audio;` resolves; nothing uses a mixer.
    internal class AudioMixer { }
}
