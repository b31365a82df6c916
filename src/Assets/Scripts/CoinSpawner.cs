using UnityEngine;

public class CoinSpawner : MonoBehaviour
{
    public GameObject CoinPrefab;

    // Start is called before the first frame update
    private void Start()
    {
        SpawnCoin();
    }

    // Update is called once per frame
    private void Update()
    {
    }

    private void SpawnCoin()
    {
        Vector3 pos = new Vector3(Random.Range(-3, 3), 0, Random.Range(-3, 3));
        Vector3 rot = Vector3.up * Random.Range(0, 360);


        GameObject.Instantiate(CoinPrefab, pos, Quaternion.Euler(rot));

        Invoke("SpawnCoin", 5);
    }
}
