/*
 * Crossfades two exposed mixer volumes, one per music layer, by a value from Set or toggled with
 * Space. Each frame the chosen layer rises toward 0 dB, and only after that does the other fall
 * toward -80 dB.
 */
using UnityEngine;

public class MusicGenerator : MonoBehaviour {

    public UnityEngine.Audio.AudioMixerGroup action;
    public UnityEngine.Audio.AudioMixerGroup no_action;

    /// <summary>
    /// Below 0.2 the no-action layer is chosen; 0.2 or above chooses the action layer.
    /// </summary>
    private float cur_temp = 0;
    /// <summary>
    /// Fraction of 80 dB per second: 0.1 gives 8 dB per second, so a full fade takes about ten
    /// seconds.
    /// </summary>
    private float speed_change = 0.1f;

    private void Start()
    {
        // Both layers start silent, so the first one chosen fades in from -80 dB.
        action.audioMixer.SetFloat("ActionVolume", -80);
        action.audioMixer.SetFloat("NoActionVolume", -80);
    }

    private void Update()
    {
        if(cur_temp < 0.2f)
        {
            float outgoingVolume, incomingVolume;
            action.audioMixer.GetFloat("ActionVolume", out outgoingVolume);
            action.audioMixer.GetFloat("NoActionVolume", out incomingVolume);
            // The outgoing layer waits until the incoming one reaches 0 dB, so the two fades run
            // one after the other.
            if (incomingVolume < 0)
            {
                action.audioMixer.SetFloat("NoActionVolume", incomingVolume + 80f * Time.deltaTime * speed_change);
            }
            else
            {
                if (outgoingVolume > -80) action.audioMixer.SetFloat("ActionVolume", outgoingVolume - 80f * Time.deltaTime * speed_change);
            }
        }
        else
        {
            float outgoingVolume,incomingVolume;
            action.audioMixer.GetFloat("NoActionVolume", out outgoingVolume);
            action.audioMixer.GetFloat("ActionVolume", out incomingVolume);

            if (incomingVolume < 0)
            {
                action.audioMixer.SetFloat("ActionVolume", incomingVolume + 80f * Time.deltaTime * speed_change);
            }
            else
            {
                if (outgoingVolume > -80) action.audioMixer.SetFloat("NoActionVolume", outgoingVolume - 80f * Time.deltaTime * speed_change);
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Any nonzero value, such as 0.5 from Set, toggles to 0 rather than to 1.
            if(cur_temp == 0)
            {
                cur_temp = 1;
            }
            else
            {
                cur_temp = 0;
            }
        }
    }

    public void Set(float temp)
    {
        cur_temp = temp;
    }
}
