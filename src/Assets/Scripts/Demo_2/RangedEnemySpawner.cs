/*
 * Spawns a ranged enemy at start and another every 4 seconds, each placed under enemyParent and
 * aimed at player.
 */
using UnityEngine;

public class RangedEnemySpawner : MonoBehaviour
{
    public RangedEnemy2 rangedPrefab;
    public Transform enemyParent;
    public Transform player;

    // Start is called before the first frame update
    void Start()
    {
        SpawnRanged();
    }

    void SpawnRanged()
    {
        // Integer Random.Range excludes its max, so x and z fall in -3 to 2.
        Vector3 pos = new Vector3(Random.Range(-3, 3), 2f, Random.Range(-3, 3));


        Vector3 rot = Vector3.up * Random.Range(0, 360);

        RangedEnemy2 Ranged = Instantiate(rangedPrefab, pos, Quaternion.Euler(rot));
        Ranged.transform.SetParent(enemyParent);
        Ranged.targetTransform = player;
        Invoke("SpawnRanged", 4);
    }
}
