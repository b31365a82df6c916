/*
 * Tracks the boss's health, which player bullets lower through damageEnemy. On the frame it
 * reaches zero, Update drops five crystals, removes the boss and sets the player's bossDefeated
 * flag, which the HUD shows as mission complete.
 */
using UnityEngine;

public class BossHealthManager : MonoBehaviour
{
    public Crystal CrystalPrefab;

    public float health;
    public DemoPlayer2 player;


    // Update is called once per frame
    private void Update()
    {
        if (health <= 0)
        {
            for (int i = 0; i < 5; i++)
            {
                // Integer Random.Range excludes its max, so each crystal lands 1 to 5 units along
                // +x and +z from the boss.
                Vector3 pos = new Vector3(transform.position.x + Random.Range(1, 6), 1.01f,
                    transform.position.z + Random.Range(1, 6));
                Vector3 rot = Vector3.up * Random.Range(0, 360);
                Instantiate(CrystalPrefab, pos, Quaternion.Euler(rot));
            }

            Destroy(gameObject);
            player.bossDefeated = true;
        }
    }

    public void damageEnemy(float damage)
    {
        health -= damage;
    }
}
