/*
 * Spawns enemies around its own position on a repeating timer. It picks melee, ranged or
 * objective-seeking types at random and gives each the player and objective transforms it needs.
 * DemoPlayer2 calls SpawnBoss, which places the boss at the objective and links its health manager
 * back to the player.
 */
using UnityEngine;

public class EnemySpawner2 : MonoBehaviour
{
    public Transform enemyParent;
    public MeleeEnemy2 MeleePrefab;
    public RangedEnemy2 rangedPrefab;
    public ObjEnemy ObjPrefab;
    public Transform player;
    public Transform objective;
    public RangedEnemy2 BossPrefab;
    public DemoPlayer2 player1;
    public float spawnTime = 6f;

    // Start is called before the first frame update
    void Start()
    {
        // Two calls start two separate Invoke chains, so two enemies appear every spawnTime
        // seconds.
        PickEnemy();
        PickEnemy();
    }

    void PickEnemy()
    {
        // Integer Random.Range(1, 10) gives 1 to 9. Values 1 to 5 spawn melee (5 in 9), 6 to 8
        // spawn ranged (3 in 9) and 9 spawns an objective-seeker.
        int enemyType = Random.Range(1, 10);
        if(enemyType <= 5)
        {
            SpawnMelee();
        }
        if(enemyType > 5 && enemyType <= 8)
        {
            SpawnRanged();
        }
        if(enemyType == 9|| enemyType == 10)
        {
            SpawnObj();
        }



        // spawnTime is read at each reschedule, so changes made by DemoPlayer2 take effect after
        // the call already pending.
        Invoke("PickEnemy", spawnTime);
    }

    void SpawnMelee()
    {
        // Float Random.Range is inclusive, so enemies appear within 3 units of the spawner on x
        // and z, 2 units up.
        Vector3 pos = new Vector3(Random.Range(transform.position.x -3, transform.position.x + 3), 2f, Random.Range(transform.position.z - 3, transform.position.z + 3));


        Vector3 rot = Vector3.up * Random.Range(0, 360);

        MeleeEnemy2 Melee = Instantiate(MeleePrefab, pos, Quaternion.Euler(rot));
        Melee.transform.SetParent(enemyParent);
        Melee.targetTransform = player;
        Melee.objectiveTransform = objective;

    }

    void SpawnRanged()
    {
        Vector3 pos = new Vector3(Random.Range(transform.position.x - 3, transform.position.x + 3), 2f, Random.Range(transform.position.z - 3, transform.position.z + 3));


        Vector3 rot = Vector3.up * Random.Range(0, 360);

        RangedEnemy2 Ranged = Instantiate(rangedPrefab, pos, Quaternion.Euler(rot));
        Ranged.transform.SetParent(enemyParent);
        Ranged.targetTransform = player;

    }

    void SpawnObj()
    {
        Vector3 pos = new Vector3(Random.Range(transform.position.x - 3, transform.position.x + 3), 2f, Random.Range(transform.position.z - 3, transform.position.z + 3));



        Vector3 rot = Vector3.up * Random.Range(0, 360);

        ObjEnemy Obj = Instantiate(ObjPrefab, pos, Quaternion.Euler(rot));
        Obj.transform.SetParent(enemyParent);
        Obj.objectiveTransform = objective;

    }

    public void SpawnBoss()
    {
        Vector3 pos = new Vector3(objective.transform.position.x, 2f, objective.transform.position.z);
        Vector3 rot = Vector3.up * Random.Range(0, 360);
        RangedEnemy2 Boss = Instantiate(BossPrefab, pos, Quaternion.Euler(rot));
        Boss.transform.SetParent(enemyParent);
        Boss.targetTransform = player;
        // BossHealthManager sets bossDefeated on this player when the boss dies, so this link must
        // be set here.
        Boss.gameObject.GetComponent<BossHealthManager>().player = player1;
    }


}
