/*
 * Turns the shooter with the horizontal axis and fires a pooled projectile from fireposition when
 * Space is pressed.
 */
using UnityEngine;

public class shoot : MonoBehaviour
{
    Bulets _bulets;
    public float _speed;
    float _move;
    float _rotation;
    public Transform fireposition;
    // Start is called before the first frame update
    void Start()
    {
        _bulets = GetComponent<Bulets>();
    }

    // Update is called once per frame
    void Update()
    {
        _move = Input.GetAxis("Horizontal");
        if (Input.GetKeyDown(KeyCode.Space))
        {
            fire();
        }
        if(_move!= 0)
        {
            // The angle is computed in Update but applied in FixedUpdate; with axis 1, _speed 90
            // and deltaTime 0.02 it turns 1.8 degrees clockwise. Before any input, _rotation is 0.
            _rotation = transform.eulerAngles.z - _move * Time.deltaTime * _speed;
        }

    }
    private void FixedUpdate()
    {
        transform.eulerAngles = new Vector3(0, 0, _rotation);
    }
    private void fire()
    {
        GameObject _prefab = _bulets.curent.getpooledobject();
        if (_prefab == null)
        {
            return;
        }
        _prefab.transform.position = fireposition.position;
        _prefab.transform.rotation = fireposition.rotation;
        _prefab.SetActive(true);

    }
}
