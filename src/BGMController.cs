using UnityEngine;
using UnityEngine.Networking;

public class BGMController : MonoBehaviour
{
    [SerializeField] private AudioClip resultBGM;
    AudioSource thisAudioSource;

    // Start is called before the first frame update
    void Start()
    {
        thisAudioSource = GetComponent<AudioSource>();
        // The index must be in range of playerBGM_clip_list or this throws.
        thisAudioSource.clip = Option_Manager.playerBGM_clip_list[Option_Manager.PlayBGMNum_int];
        if (BGMBtn.BGMPlay)
        {
            thisAudioSource.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
