/*
 * Builds a ring of 36 child copies of a prefab around this object and spins it slowly; _band is
 * read by those children.
 */
using UnityEngine;

public class saulesstari : MonoBehaviour
{
    public GameObject  _spawnerprefab;
    int _count = 36;
    GameObject[] _spawner = new GameObject[36] ;
    public float _scale;
    public float _step = 4f;
    public int _band;
    public float _direction;

    void Start()
    {
        
        if (_count >0 )
        {
            
            for (int i = 1; i < _count+1; i++)
            {
                GameObject tempPrefab = Instantiate(_spawnerprefab);
                tempPrefab.transform.position = this.transform.position;
                // The offset is _step * 10 to the right, 40 units at the default step.
                tempPrefab.transform.position = new Vector3(tempPrefab.transform.position.x + _step * 10, tempPrefab.transform.position.y, 0);
                tempPrefab.transform.localScale = new Vector3(0.04f,_scale,0.04f);
                tempPrefab.transform.parent = this.transform;
                tempPrefab.name = "Spawner" + i;
                // Reparenting keeps world pose, so each later turn carries earlier children along;
                // starting from 0, Spawner2 joins at 10 degrees and ends at 350, spacing the
                // copies 10 apart.
                transform.eulerAngles = new Vector3(0, 0, 10 * i);
                _spawner[i - 1] = tempPrefab;
                
            }
           
        }
        

        
    }

    // Update is called once per frame
    void Update()
    {
        
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z+(0.2f*_direction));
    }


}
