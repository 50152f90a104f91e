/*
 * Turns the playing audio into eight loudness bands each frame and shares them through static
 * arrays that launchers and visualisers read. Escape toggles the static pause flag in Update, and
 * FixedUpdate then pauses or resumes the AudioSource to match.
 */
using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class bassdetector : MonoBehaviour
{
    private AudioSource _audioSource;
   
    public static bool _pause =false;
    public static float[] _sample = new float[512];
    public static float[] _freqBand = new float[8];
    void Start()
    {
        _audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            _pause = !_pause;
        }

        GetSpectrumAudioSource();
        MakeFrequencyBands();
    }
    private void FixedUpdate()
    {
        if(_pause == true)
        {
            Pausegame();
        }
        else
        {
            Playgame();
        }
    }
    void GetSpectrumAudioSource()
    {
        _audioSource.GetSpectrumData(_sample, 0, FFTWindow.BlackmanHarris);
    }
    void MakeFrequencyBands()
    {

        int count = 0;
        for (int i = 0; i < 8; i++)
        {
            float avarage = 0;
            // Band sizes double: 2, 4, 8 up to 256 bins. These sum to 510, so the last band takes
            // 2 extra to cover all 512 samples.
            int sampleCount = (int)Mathf.Pow(2, i) * 2;
            if (i == 7)
            {
                sampleCount += 2;
            }
            for (int j = 0; j < sampleCount; j++)
            {
                // Each bin is weighted by its index plus one; the band's sum is divided once by
                // the total bins read so far.
                avarage += _sample[count] * (count + 1);
                count++;
            }
            // count is cumulative, so band 1 reads bins 2 to 5 and is divided by 6.
            avarage /= count;

            _freqBand[i] = avarage * 10;

        }
    }
    void Pausegame()
    {
        _audioSource.Pause();
    }
    void Playgame()
    {
        _audioSource.UnPause();
    }
}
