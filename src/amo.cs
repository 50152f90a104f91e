using UnityEngine;

public class amo : MonoBehaviour
{
    public float _speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its local up axis, so the rotation it gets when fired sets its heading.
        transform.Translate(new Vector3(0, _speed*Time.deltaTime, 0));
    }
    
    private void OnBecameInvisible()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Any hit deactivates it, which returns it to the pool.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D other)
    {
        gameObject.SetActive(false);
    }

}
