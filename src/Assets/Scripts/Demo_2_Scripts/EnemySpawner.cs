using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    public GameObject MeleePrefab;

    // Start is called before the first frame update
    void Start()
    {
        SpawnMelee();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void SpawnMelee()
    {
        Vector3 pos = new Vector3(Random.Range(-3,3),0,Random.Range(-3,3));


        Vector3 rot = Vector3.up * Random.Range(0, 360);


        GameObject.Instantiate(MeleePrefab, pos, Quaternion.Euler(rot));

        Invoke("SpawnMelee", 5);
    }
}
