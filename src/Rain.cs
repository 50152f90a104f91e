using UnityEngine;


public class Rain : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "player")
        {
            score_script._score++;
            emotions._triger = 1f;
        }
        // Any contact removes the drop, but only a player hit scores.
        gameObject.SetActive(false);
    }

    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
}
