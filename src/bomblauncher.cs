/*
 * Drops a pooled object at a random x between _left and _right, at the launcher's height, on every
 * frame the chosen band exceeds _trigger.
 */
using UnityEngine;

public class bomblauncher : MonoBehaviour
{
    public int _band;
    public float _trigger = 1;
    Bulets _bulets;
    public Transform _left;
    public Transform _right;
    void Start()
    {
        _bulets = GetComponent<Bulets>();
    }

    // Update is called once per frame
    void Update()
    {
        if (bassdetector._freqBand[_band] > _trigger)
        {
            fire();
        }
    }
    void fire()
    {
        GameObject _prefab = _bulets.curent.getpooledobject();
        // The pool returns null when it is empty and not allowed to grow, so that frame fires
        // nothing.
        if (_prefab == null)
        {
            return;
        }
        Debug.Log(transform.position);
        _prefab.transform.position = new Vector3(UnityEngine.Random.Range(_left.position.x, _right.position.x) , transform.position.y,0);
        _prefab.transform.rotation = gameObject.transform.rotation;
        _prefab.SetActive(true);
    }
}
