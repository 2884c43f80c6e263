// Engine stand-in (UnityEngine.Audio.AudioMixerGroup): a mixer channel; no sound plays.
namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object
    {
        public AudioMixer audioMixer;
    }
}
