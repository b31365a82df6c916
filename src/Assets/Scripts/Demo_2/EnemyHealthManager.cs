/*
 * Holds an enemy's health, which player bullets lower through damageEnemy. At zero, Update may
 * drop a crystal and then removes the enemy.
 */
using UnityEngine;

public class EnemyHealthManager : MonoBehaviour
{
    public Crystal CrystalPrefab;

    public float health;

    // Update is called once per frame
    void Update()
    {
        if(health <= 0)
        {
            // Integer Random.Range(0, 5) yields 0 to 4, so only 4 passes, giving a 1 in 5 crystal
            // drop.
            if(Random.Range(0, 5) > 3)
            {
                Vector3 pos = new Vector3(transform.position.x, 1.01f,transform.position.z);

                Vector3 rot = Vector3.up * Random.Range(0, 360);

                Instantiate(CrystalPrefab, pos, Quaternion.Euler(rot));
            }
            Destroy(gameObject);
        }
    }
    public void damageEnemy(float damage)
    {
        health -= damage;
    }

}
