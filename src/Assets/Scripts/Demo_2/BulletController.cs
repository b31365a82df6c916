/*
 * Moves a bullet forward every physics step and removes it when its lifetime runs out or it
 * touches the map. On collision it passes its damage to the enemy, boss or player it hits,
 * depending on who fired it.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public float speed = 10f;
    public int damage;
    public string source;
    public float lifetime;

    // Update is called once per frame
    void Update()
    {
        lifetime -= Time.deltaTime;
        if (lifetime <= 0)
        {
            Destroy(gameObject);
        }
    }
    private void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so speed is in units per
        // second along the bullet's own forward axis.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    private void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Enemy" && source == "Player")
        {
            other.gameObject.GetComponent<EnemyHealthManager>().damageEnemy(damage);
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Player" && source == "Enemy")
        {
            other.gameObject.GetComponent<DemoPlayer2>().damagePlayer(damage);
            Destroy(gameObject);
        }
        // Every collision except a player bullet hitting the boss falls into this else, so each
        // collision ends with the bullet destroyed.
        if (other.gameObject.tag == "Boss" && source == "Player")
        {
            other.gameObject.GetComponent<BossHealthManager>().damageEnemy(damage);
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Map")
        {
            Destroy(gameObject);
        }
    }

}
