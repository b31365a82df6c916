/*
 * Fires bullets at a fixed interval while isfiring is set and ammo remains, then reloads after a
 * delay, and separately runs a boulder ability on a cooldown. Update runs shotCounter down each
 * frame; when it reaches zero, it spawns a bullet at the barrel, sets its speed and parent, and
 * takes one from ammo. Emptying the magazine clears hasAmmo and schedules Reload through Invoke,
 * which refills ammo from startammo. Ability spawns a boulder and sets abilityCD, which Update
 * counts down and clamps at zero.
 */
using UnityEngine;

public class Shooting : MonoBehaviour
{
    public bool isfiring;

    public float timeBetweenShots;
    float shotCounter;
    public BulletController bullet;

    public Transform endOfBarrel;
    public float bulletSpeed;

    public Transform shotsParent;

    bool hasAmmo = true;

    public int startammo;

    public int ammo;

    public float reloadTime;

    public float abilityCD;
    public float abilityMaxCD;

    public Transform boulderSpawnPoint;

    public AudioSource shot;
    public AudioSource reloadAudio;

    public BulletController boulder;

    // Start is called before the first frame update
    void Start()
    {
        ammo = startammo;
    }

    // Update is called once per frame
    void Update()
    {
        if (isfiring == true && hasAmmo == true)
        {
            shotCounter -= Time.deltaTime;

            if (shotCounter <= 0)
            {
                shotCounter = timeBetweenShots;

                BulletController newBullet = Instantiate(bullet, endOfBarrel.position, endOfBarrel.rotation);

                try
                {
                    shot.Play();
                }
                catch
                {
                    
                }
                

                newBullet.speed = bulletSpeed;
                newBullet.transform.SetParent(shotsParent);

                ammo--;
                if (ammo == 0)
                {
                    hasAmmo = false;

                    try
                    {
                        reloadAudio.Play();
                    }
                    catch
                    {
                        
                    }
                    Invoke("Reload", reloadTime);
                }
            }
        }
        else
        {
            // The counter keeps falling while not firing, so once a full interval has passed, the
            // next shot fires on the first frame firing resumes.
            shotCounter -= Time.deltaTime;
        }
        
        if(abilityCD > 0)
        {
            abilityCD -= Time.deltaTime;
        }
        if(abilityCD < 0)
        {
            abilityCD = 0;
        }
    }

    public void Reload()
    {
        hasAmmo = true;
        ammo = startammo;
    }

    public void Ability()
    {
        Instantiate(boulder, boulderSpawnPoint.position, boulderSpawnPoint.rotation);
        
        abilityCD = abilityMaxCD;
    }
}
