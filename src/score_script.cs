using UnityEngine;

public class score_script : MonoBehaviour
{
    /// <summary>
    /// Static so Rain and Bombexplode can change it; it may go negative.
    /// </summary>
    public static int _score;
    // Start is called before the first frame update
    void Start()
    {
        _score = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
