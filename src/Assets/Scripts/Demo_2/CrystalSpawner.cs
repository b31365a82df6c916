using UnityEngine;

public class CrystalSpawner : MonoBehaviour
{
    public Crystal prefab;
    public Transform crystalParent;
    public BulletController bullet;
    

    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
