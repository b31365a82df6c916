// The example host's scenes: builds each scene's objects in code and sets the fields that Unity's inspector would.
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Each builder creates a scene's objects and wires their fields; templates made by Prefab are
/// later turned into active objects by Object.Instantiate.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// This must run before SceneManager.LoadScene, which looks the name up in the dictionary
    /// filled here; MainMenu and Guide differ only in the name of their one object.
    /// </summary>
    public static void Register()
    {
        Add("MainMenu", () => Menu("MainMenu"));
        Add("Guide", () => Menu("Guide"));
        Add("Demo2", Demo2);
        Add("Demo", Demo);
        Add("Coins", Coins);
        Add("Practice1", Practice1);
    }

    /// <summary>
    /// By the time build runs, LoadScene has marked every earlier object destroyed, so those
    /// objects are no longer live and drop from the object list at the end of the next Frame.
    /// </summary>
    static void Add(string name, System.Action build) => SceneManager.scenes[name] = () =>
    {
        System.Console.WriteLine("scene " + name);
        build();
    };

    public static void Menu(string name) => Obj(name, 0, 0, 0).AddComponent<MainMenu>();

    public static void Demo2()
    {
        // A 200 by 1 by 200 box centred at y = -0.5, so its top face lies at y = 0.
        Obj("Ground", 0, -0.5f, 0).AddComponent<BoxCollider>().size = new Vector3(200, 1, 200);
        var crystal = Prefab("Crystal", "Crystal", 1, true).AddComponent<Crystal>();
        var enemyBullet = Bullet("EnemyBullet", "Enemy", 0.3f, 1);
        // The HUD comes before the player and its gun, so that it shows a reload's full ammo before the next shot.
        var hud = Obj("HUD", 0, 0, 0).AddComponent<HealthText>();
        TextMeshProUGUI Text(string name) => Obj(name, 0, 0, 0, hud.transform).AddComponent<TextMeshProUGUI>();

        // The 2-unit player box centred at y = 1.02 sits 0.02 above the ground: the vertical gap
        // of 1.52 is not below the half-sizes' sum of 1.5, so no event fires between them.
        var player = Box(Obj("Player", 0, 1.02f, 0, null, "Player"), 2);
        var p = player.AddComponent<DemoPlayer2>();
        player.AddComponent<Rigidbody>();
        p.health = 10;
        p.safeTime = 1;
        p.reloadAudio = player.AddComponent<AudioSource>();
        // The player's gun fires every 0.1 seconds, holds 10 shots and reloads in 1 second, and
        // its bullets carry the source Player.
        var gun = p.gun = Gun(player.transform, Bullet("PlayerBullet", "Player", 0.3f, 1), 0.1f, 10, 1);
        gun.shotsParent = Obj("Shots", 0, 0, 0).transform;
        gun.shot = gun.gameObject.AddComponent<AudioSource>();
        gun.reloadAudio = gun.gameObject.AddComponent<AudioSource>();
        gun.boulder = Bullet("Boulder", "Player", 1, 5);
        // Given in world coordinates: the gun sits at the player's position, so this point ends up
        // 2.5 units ahead of the gun in local space.
        gun.boulderSpawnPoint = Obj("BoulderSpawnPoint", 0, 1.02f, 2.5f, gun.transform).transform;
        gun.abilityMaxCD = 5;

        var camera = Obj("Camera", 0, 17.12f, 0);
        // Pitching 90 degrees about X turns the camera's forward (0, 0, 1) into (0, -1, 0), so it
        // looks straight down on the player from 17.12 units up.
        camera.transform.rotation = Quaternion.Euler(90, 0, 0);
        camera.AddComponent<PlayerParenty>().player = player.transform;
        var aim = camera.AddComponent<MainCamera2>();
        aim.gameCamera = camera.AddComponent<Camera>();
        aim.player = aim.followObject = player.transform;
        aim.playerGun = gun.gameObject;

        var objective = Obj("Objective", 0, 2, 10);
        objective.AddComponent<Objective>();
        var stoneHeart = objective.AddComponent<ObjectiveHealthManager>();
        stoneHeart.health = 10;
        Box(Obj("ObjectiveBox", 0, 2, 10, objective.transform), 2).AddComponent<ObjectiveCollision>().parent = objective.transform;

        var melee = Enemy("MeleeEnemy", crystal).AddComponent<MeleeEnemy2>();
        var ranged = Ranged(Enemy("RangedEnemy", crystal), enemyBullet);
        var objEnemy = Enemy("ObjEnemy", crystal).AddComponent<ObjEnemy>();
        // The boss is built by Prefab rather than Enemy, so it gets no EnemyHealthManager or
        // EnemyMeleeDamage; it is a 3-unit solid box tagged Boss.
        var boss = Ranged(Prefab("Boss", "Boss", 3), enemyBullet);
        var bossHealth = boss.gameObject.AddComponent<BossHealthManager>();
        bossHealth.CrystalPrefab = crystal;
        bossHealth.health = 20;
        var enemies = Obj("Enemies", 0, 0, 0).transform;
        // Both spawners share the same prefabs, the Enemies parent and the player references, and
        // differ only in x, at -20 and 20.
        EnemySpawner2 Spawner(float x)
        {
            var s = Obj("EnemySpawner", x, 0, 30).AddComponent<EnemySpawner2>();
            s.enemyParent = enemies;
            s.MeleePrefab = melee;
            s.rangedPrefab = ranged;
            s.ObjPrefab = objEnemy;
            s.BossPrefab = boss;
            s.player = player.transform;
            s.objective = objective.transform;
            s.player1 = p;
            return s;
        }
        p.Spawner = Spawner(-20);
        p.secondSpawner = Spawner(20);

        hud.healthText = Text("Health");
        hud.crystalsText = Text("Crystals");
        hud.ObjectiveHealth = Text("StoneHeart");
        hud.ammoText = Text("Ammo");
        hud.gameOver = Text("GameOver");
        hud.mainMenu = hud.gameObject.AddComponent<MainMenu>();
        hud.player = p;
        hud.obj = stoneHeart;
        hud.gun = gun;

        var a = Box(Obj("TunnelA", -30, 1, 0), 2).AddComponent<Tunnel>();
        var b = Box(Obj("TunnelB", 30, 1, 0), 2).AddComponent<Tunnel>();
        a.otherEnd = b;
        b.otherEnd = a;
        a.player = b.player = player;
        a.playerController = b.playerController = p;

        var wall = Obj("Wall", 0, 1, 45, null, "Map");
        wall.AddComponent<Wall>();
        var wallBox = wall.AddComponent<BoxCollider>();
        wallBox.size = new Vector3(100, 4, 1);
        // As a trigger, the 100-unit-wide wall at z = 45 raises only OnTriggerEnter, never
        // OnCollisionEnter.
        wallBox.isTrigger = true;
    }

    public static void Demo()
    {
        var player = Box(Obj("Player", 0, 0, -8), 1);
        player.AddComponent<DemoPlayer>();
        player.AddComponent<Rigidbody>();
        // Here MeleePrefab is a bare, inactive, 1-unit trigger box tagged Enemy, without the
        // health and damage scripts that Enemy adds.
        Obj("EnemySpawner", 0, 0, 0).AddComponent<EnemySpawner>().MeleePrefab = Prefab("Enemy", "Enemy", 1, true);
        var crystal = Prefab("Crystal", "Crystal", 1, true).AddComponent<Crystal>();
        var ranged = Obj("RangedEnemySpawner", 0, 0, 0).AddComponent<RangedEnemySpawner>();
        ranged.rangedPrefab = Ranged(Enemy("RangedEnemy", crystal), Bullet("EnemyBullet", "Enemy", 0.3f, 1));
        ranged.player = player.transform;
        var obj = Obj("ObjEnemySpawner", 0, 0, 0).AddComponent<ObjEnemySpawner>();
        obj.ObjPrefab = Enemy("ObjEnemy", crystal).AddComponent<ObjEnemy>();
        obj.Objective = Obj("Objective", 0, 2, 10).transform;
    }

    public static void Coins()
    {
        var player = Box(Obj("Player", 0, 0, -6), 1);
        player.AddComponent<PlayerCollision>();
        player.AddComponent<Rigidbody>();
        var coin = Prefab("Coin", "Coin", 1, true);
        coin.AddComponent<Coin>();
        Obj("CoinSpawner", 0, 0, 0).AddComponent<CoinSpawner>().CoinPrefab = coin;
    }

    public static void Practice1()
    {
        var player = Obj("Player", 0, 1, 0);
        player.AddComponent<Player>();
        // The camera is a child placed 0.6 units above the player's centre, so its world position
        // follows the player.
        Obj("Camera", 0, 1.6f, 0, player.transform).AddComponent<MainCamera>().playerBody = player.transform;
        Obj("Enemy", 10, 1, 10).AddComponent<Enemy>().targetTransform = player.transform;
        Obj("MeleeEnemy", -10, 1, 10).AddComponent<MeleeEnemy>().targetTransform = player.transform;
        Obj("RangedEnemy", 0, 1, -10).AddComponent<RangedEnemy>().targetTransform = player.transform;
        Obj("Cube", 5, 1, 0).AddComponent<Cube>().sphere = Obj("Sphere", 7, 1, 0).transform;
    }

    static GameObject Obj(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged")
    {
        // Parenting comes before the position, so x, y and z are world coordinates that the
        // position setter converts into the parent's local space.
        var g = new GameObject(name) { tag = tag };
        g.transform.SetParent(parent);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    static GameObject Box(GameObject g, float size, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = Vector3.one * size;
        box.isTrigger = trigger;
        return g;
    }

    static GameObject Prefab(string name, string tag, float size, bool trigger = false)
    {
        var g = Box(Obj(name, 0, 0, 0, null, tag), size, trigger);
        // An inactive object fails the Live check, so the template never updates or overlaps and
        // is absent from FindObjectsOfType.
        g.SetActive(false);
        return g;
    }

    static BulletController Bullet(string name, string source, float size, int damage)
    {
        // Bullets are solid boxes tagged Untagged, each with a 2-second lifetime; the callers give
        // source as Player or Enemy.
        var b = Prefab(name, "Untagged", size).AddComponent<BulletController>();
        b.source = source;
        b.damage = damage;
        b.lifetime = 2;
        return b;
    }

    static Shooting Gun(Transform owner, BulletController bullet, float timeBetweenShots, int ammo, float reloadTime)
    {
        Vector3 p = owner.position;
        var gun = Obj("Gun", p.x, p.y, p.z, owner).AddComponent<Shooting>();
        gun.bullet = bullet;
        gun.bulletSpeed = 20;
        gun.timeBetweenShots = timeBetweenShots;
        gun.startammo = ammo;
        gun.reloadTime = reloadTime;
        // The barrel end is 1.5 units ahead of the owner along world z; templates are unrotated
        // when built, so it is also 1.5 units along the gun's local forward.
        gun.endOfBarrel = Obj("EndOfBarrel", p.x, p.y, p.z + 1.5f, gun.transform).transform;
        return gun;
    }

    static GameObject Enemy(string name, Crystal crystal)
    {
        var g = Prefab(name, "Enemy", 2);
        var health = g.AddComponent<EnemyHealthManager>();
        health.CrystalPrefab = crystal;
        // Every plain enemy starts with 3 health and melee damages of 2 and 1. The crystal
        // template lies outside the enemy's hierarchy, so copies share it rather than getting
        // their own.
        health.health = 3;
        var melee = g.AddComponent<EnemyMeleeDamage>();
        melee.PmeleeDamage = 2;
        melee.OmeleeDamage = 1;
        return g;
    }

    static RangedEnemy2 Ranged(GameObject g, BulletController bullet)
    {
        var r = g.AddComponent<RangedEnemy2>();
        // Gun parents the Shooting under the enemy, so Instantiate copies it too and repoints the
        // copy's gun field at the copied Shooting, while all copies share the bullet template.
        // Enemy guns fire every second, hold 5 shots and reload in 2 seconds.
        r.gun = Gun(g.transform, bullet, 1, 5, 2);
        return r;
    }
}
