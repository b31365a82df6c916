/*
 * Damages the parent's ObjectiveHealthManager by the enemy's OmeleeDamage when an enemy touches
 * this collider. It then destroys that enemy and ignores further contact for damageTimer seconds.
 */
using UnityEngine;

public class ObjectiveCollision : MonoBehaviour
{
    public Transform parent;
    public int damage = 1;
    public bool canTakeDamage;
    float currentDamageTimer;
    public float damageTimer = 2f;

    // Start is called before the first frame update
    void Start()
    {
        canTakeDamage = true;
        currentDamageTimer = damageTimer;
    }

    // Update is called once per frame
    void Update()
    {
        if(canTakeDamage == false)
        {
            // Counts down only after a hit. With the default of 2, the next enemy can deal damage
            // 2 seconds later.
            currentDamageTimer -= Time.deltaTime;
            if (currentDamageTimer <= 0)
            {
                canTakeDamage = true;
                currentDamageTimer = damageTimer;
            }
        }
    }

    private void OnCollisionEnter(Collision other)
    {
        // During the cooldown, touching enemies neither deal damage nor get destroyed.
        if(other.collider.tag == "Enemy" && canTakeDamage == true)
        {
            canTakeDamage = false;
            parent.gameObject.GetComponent<ObjectiveHealthManager>().takeDamage(other.gameObject.GetComponent<EnemyMeleeDamage>().OmeleeDamage);
            Destroy(other.gameObject);
        }
    }
}
