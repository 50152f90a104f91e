using UnityEngine;

public class riepa_rote : MonoBehaviour
{
    float _changedir;
    float _move;
    void Start()
    {
        _changedir = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        _move = Input.GetAxis("Horizontal");
    }
    private void FixedUpdate()
    {
        // Adds the step of 5 degrees to the angle.
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z + _changedir * 5f);
    }
    private void OnCollisionEnter2D(Collision2D other)
    {
        // Collisions flip the sign of the added step.
        _changedir *= -1f;
    }
}
