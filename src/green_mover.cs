/*
 * Slides the object along its local x axis at _speed and reverses direction on every collision,
 * whatever it hits.
 */
using UnityEngine;

public class green_mover : MonoBehaviour
{
    float _changedir;
    public float _speed;
    void Start()
    {
        _changedir = 1f;
    }

    // Update is called once per frame
    void Update()
    {
 
    }
    private void FixedUpdate()
    {
        transform.Translate(Time.deltaTime * _changedir * _speed, 0, 0);
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        _changedir *= -1f;
    }
}
