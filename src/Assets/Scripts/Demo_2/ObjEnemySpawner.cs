/*
 * Spawns one objective-seeking enemy at start and another every 4 seconds, each pointed at
 * Objective.
 */
using UnityEngine;

public class ObjEnemySpawner : MonoBehaviour
{
    public ObjEnemy ObjPrefab;
    public Transform enemyParent;
    public Transform Objective;

    // Start is called before the first frame update
    void Start()
    {
        SpawnObj();
    }

    void SpawnObj()
    {
        // Integer Random.Range excludes its max, so x and z fall in -3 to 2.
        Vector3 pos = new Vector3(Random.Range(-3, 3), 2f, Random.Range(-3, 3));


        Vector3 rot = Vector3.up * Random.Range(0, 360);

        ObjEnemy Obj = Instantiate(ObjPrefab, pos, Quaternion.Euler(rot));
        Obj.transform.SetParent(enemyParent);
        Obj.objectiveTransform = Objective;
        Invoke("SpawnObj", 4);
    }
}
