/*
 * Reads movement, firing, reload and ability input each frame unless disabled, and applies the
 * movement in FixedUpdate through the Rigidbody. It also counts down an invulnerability window
 * after each hit and collects crystals. Once more than 12 crystals are held, it spawns the boss
 * through Spawner, restores health and changes the timing of both spawners. Damage arrives through
 * damagePlayer, both from enemy bullets and from enemy contact.
 */
using UnityEngine;
using TMPro;

public class DemoPlayer2 : MonoBehaviour
{
    public float speed = 12f;
    private Rigidbody rb;
    private Vector3 velocity;
    public bool alive = true;
    public Shooting gun;
    public int health;
    public int CrystalCount;
    /// <summary>
    /// False for safeTime seconds after a hit, and damagePlayer ignores damage while it is false.
    /// </summary>
    bool canTakeDamage;
    public float safeTime;
    float currentSafeTime;
    public bool disabled = false;
    int Health = 10;
    bool boss;
    public EnemySpawner2 Spawner;
    public EnemySpawner2 secondSpawner;
    public AudioSource reloadAudio;

    public bool bossDefeated = false;

    int startHealth;

    // Start is called before the first frame update
    void Start()
    {
        // Kept so that health can be restored to its starting value when the boss appears.
        startHealth = health;
        rb = GetComponent<Rigidbody>();
        canTakeDamage = true;
        currentSafeTime = safeTime;
    }

    // Update is called once per frame
    void Update()
    {
        if (disabled != true)
        {
            Vector3 input = new Vector3(Input.GetAxisRaw("Horizontal"), 0, Input.GetAxisRaw("Vertical"));
            Vector3 direction = input.normalized;


            velocity = direction * speed;

            if (Input.GetMouseButtonDown(0))
            {
                gun.isfiring = true;
            }
            if (Input.GetKeyDown(KeyCode.R))
            {
                // Reloads only when the magazine is not full. Ammo is zeroed at once, so the HUD
                // shows Reloading... until Reload refills it after gun.reloadTime seconds.
                if(gun.ammo != gun.startammo)
                {
                    gun.ammo = 0;
                    reloadAudio.Play();
                    Invoke("Reload", gun.reloadTime);
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                gun.isfiring = false;
            }

            if(health <= 0)
            {
                health = 0;
                alive = false;
                Destroy(gameObject);
            }

            if(canTakeDamage == false)
            {
                currentSafeTime -= Time.deltaTime;
                if (currentSafeTime <= 0)
                {
                    canTakeDamage = true;
                    currentSafeTime = safeTime;
                }
            }

            if (transform.position.y < 0)
            {
                transform.position = new Vector3(transform.position.x,1.02f,transform.position.z);
            }

            // With 13 or more crystals the boss spawns once, and boss stays true so this block
            // never repeats. EnemySpawner2 reads spawnTime each time it reschedules, so the new
            // intervals apply after the spawn already pending.
            if(CrystalCount > 12 && boss == false)
            {
                Spawner.SpawnBoss();
                boss = true;
                health = startHealth;
                Spawner.spawnTime = 4f;
                secondSpawner.spawnTime = 20f;
            }

            if(Input.GetKeyDown(KeyCode.F) && gun.abilityCD == 0)
            {
                gun.Ability();
            }
        }
    }
    void Reload()
    {
        gun.Reload();
    }
    private void FixedUpdate()
    {
        // Update sets velocity and this step applies it. For example, speed 12 moves the player 12
        // units per second along the normalized input.
        rb.position += velocity * Time.deltaTime;
    }

    public void damagePlayer(int damage)
    {
        if (canTakeDamage == true)
        {
            canTakeDamage = false;
            health -= damage;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Crystal")
        {
            Destroy(other.gameObject);
            CrystalCount++;
        }
    }
    private void OnCollisionEnter(Collision other)
    {
        if(other.collider.tag == "Enemy" && canTakeDamage == true)
        {
            damagePlayer(other.gameObject.GetComponent<EnemyMeleeDamage>().PmeleeDamage);
        }
    }
}
