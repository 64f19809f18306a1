using UnityEngine;

public class audioScript : MonoBehaviour
{
    public AudioSource voiceover;
    public float delayTime;

    // Start is called before the first frame update
    void Start()
    {
        // The voice-over starts delayTime seconds after this object's Start.
        voiceover.PlayDelayed(delayTime);
    }
}
