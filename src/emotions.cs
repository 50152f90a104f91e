using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class emotions : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the neutral face, 1 shows after a bomb hit, 2 after catching rain.
    /// </summary>
    public Sprite[] _emotion = new Sprite[3];
    public float emotiontimer;
    /// <summary>
    /// Shared mood flag: Rain sets 1, Bombexplode sets -1, and the timer puts it back to 0.
    /// </summary>
    public static float _triger;
    // The mood whose timer runs: a new mood restarts the timer once, not every frame.
    private float _shown;
    // Start is called before the first frame update
    void Start()
    {
        _triger = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (_triger == 0)
        {
            transform.GetComponent<SpriteRenderer>().sprite = _emotion[0];
        }
        if (_triger == -1)
        {
            transform.GetComponent<SpriteRenderer>().sprite = _emotion[1];
            if (_shown != _triger) { StopAllCoroutines(); StartCoroutine(_timer(emotiontimer)); }
        }
        if (_triger == 1)
        {
            transform.GetComponent<SpriteRenderer>().sprite = _emotion[2];
            if (_shown != _triger) { StopAllCoroutines(); StartCoroutine(_timer(emotiontimer)); }
        }
        _shown = _triger;
    }

    /// <summary>
    /// After j seconds the flag returns to 0, so the next frame shows the neutral face again.
    /// </summary>
    private IEnumerator _timer(float j)
    {
        yield return new WaitForSeconds(j);
        _triger = 0;
    }


}
