using UnityEngine;
using UnityEngine.U2D;

public class cubejump : MonoBehaviour
{
    public int _band;
    public float _trigger = 1;
    public SpriteShapeRenderer sprite;
    public float _startscale;
    public float _scaleMultiplier;
    // Start is called before the first frame update
    void Start()
    {
        sprite = GetComponent<SpriteShapeRenderer>();



    }

    // Update is called once per frame
    void Update()
    {
        // Reads the band of the parent saulesstari, not this _band; _startscale sets the height
        // when the band is silent.
        transform.localScale = new Vector3(transform.localScale.x,
                        (bassdetector._freqBand[transform.GetComponentInParent<saulesstari>()._band] * _scaleMultiplier) + _startscale,
                        transform.localScale.z);
    }



}
