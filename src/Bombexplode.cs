using UnityEngine;

public class Bombexplode : MonoBehaviour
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
            score_script._score--;
            emotions._triger = -1;
        }
        // Rain and other bombs leave it falling; any other contact, the player included, removes
        // it.
        if (other.transform.tag != "rain" && other.transform.tag != "bomb")
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Deactivated, not destroyed, so the pool can hand it out again.
    /// </summary>
    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);        
    }
    
}
