// Stand-in for the Unity engine's audio and legacy text components: AudioSource keeps its state
// (clip, volume, loop, playing, paused, last one-shot clip) and plays nothing; an AudioClip or a
// Font is a blank named placeholder.
namespace UnityEngine {
    public sealed class AudioClip : Object {
    }

    public sealed class Font : Object {
    }

    public sealed class AudioSource : Behaviour {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play() {
            isPlaying = true;
            isPaused = false;
        }

        public void Stop() {
            isPlaying = false;
            isPaused = false;
        }

        public void Pause() {
            isPaused = isPaused || isPlaying;
            isPlaying = false;
        }

        public void UnPause() {
            isPlaying = isPlaying || isPaused;
            isPaused = false;
        }

        public void PlayOneShot(AudioClip clip) {
            lastOneShot = clip;
        }
    }

    public sealed class GUIText : Behaviour {
        public Font font;
    }
}
