/*
 * Keeps a pool of reusable copies of one prefab. Awake creates the list before Start fills it with
 * _pooledamount inactive copies; callers take a copy through getpooledobject, place and activate
 * it, and it rejoins the pool by deactivating itself.
 */
using System.Collections.Generic;
using UnityEngine;


public class Bulets : MonoBehaviour
{
    public Bulets curent;
    public GameObject _pooledobject;
    public int _pooledamount;
    public bool _willgrow;
    List<GameObject> _pooledobjects;

    private void Awake()
    {
        _pooledobjects = new List<GameObject>();
        curent = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < _pooledamount; i++)
        {
            GameObject obj = Instantiate(_pooledobject);
            obj.SetActive(false);
            _pooledobjects.Add(obj);
        }
    }
    /// <summary>
    /// The first inactive copy wins; with none free, a new copy is added only when _willgrow is
    /// set, otherwise null comes back.
    /// </summary>
    public GameObject getpooledobject()
    {
        for (int i = 0; i < _pooledobjects.Count; i++)
        {
            if (!_pooledobjects[i].activeInHierarchy)
            {
                return _pooledobjects[i];
            }
            
        }
        if (_willgrow)
        {
            GameObject obj = Instantiate(_pooledobject);
            _pooledobjects.Add(obj);
            

            return obj;
        }
        return null;

    }
    // Update is called once per frame
    void Update()
    {

    }
    
}
