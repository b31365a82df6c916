// One test a job of shared/JOBS.md: each loads its scene through the example's builders and runs frames.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test goes through static state shared across tests: Input.held, Input.mousePosition,
/// Random's seed, the scene registry and Engine's object list. That is why test parallelization is
/// turned off for the whole assembly, and why each test begins by loading a scene.
/// </summary>
public class JobTests
{
    static void Load(string scene)
    {
        // The builders are registered before every load so that the name resolves in
        // SceneManager.scenes. An unknown name only prints an error and leaves the current scene's
        // objects running.
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // The mouse is reset after the load so that a position set by an earlier test doesn't
        // carry into this scene.
        Input.mousePosition = Vector3.zero;
    }

    static void Run(int frames, params KeyCode[] keys)
    {
        // The given keys stay held for every frame of this call, and a call with no keys releases
        // them all.
        Input.held = new HashSet<KeyCode>(keys);
        for (int i = 0; i < frames; i++)
        {
            // Each frame advances 0.02 s, so 50 frames make one second; the durations in the tests
            // below follow from this.
            Engine.Frame(0.02f);
        }
    }

    static T One<T>() where T : Object => Object.FindObjectOfType<T>();

    static int Count<T>() where T : Object => Object.FindObjectsOfType<T>().Length;

    /// <summary>
    /// The tolerance is ±0.05, so Near(8.49f, x) accepts any x from 8.44 to 8.54.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.05f, expected + 0.05f);

    /// <summary>
    /// This is the full 3D distance between world positions, so a height difference also counts.
    /// </summary>
    static float Distance(Component a, Component b) => (a.transform.position - b.transform.position).magnitude;

    static string Printed(int frames, params KeyCode[] keys)
    {
        // Console output is sent to a StringWriter for these frames only, then the previous writer
        // is put back. This way only text printed during the run is returned.
        var console = System.Console.Out;
        var printed = new System.IO.StringWriter();
        System.Console.SetOut(printed);
        Run(frames, keys);
        System.Console.SetOut(console);
        return printed.ToString();
    }

    static void Spins(params Component[] spinners)
    {
        // Each spinner's forward vector is recorded so it can be compared after half a second.
        var before = spinners.Select(s => s.transform.forward).ToArray();
        Run(25);
        for (int i = 0; i < spinners.Length; i++)
        {
            // 25 frames are 0.5 s. A quarter turn (90° about y) in that time is half a turn per
            // second. The error is the length of the difference between the rotated old forward
            // vector and the new one.
            Near(0, (Quaternion.Euler(0, 90, 0) * before[i] - spinners[i].transform.forward).magnitude);
        }
    }

    // Demo2 with its spawners off, so that only the enemies a test places act.
    static DemoPlayer2 Quiet()
    {
        Load("Demo2");
        foreach (var s in Object.FindObjectsOfType<EnemySpawner2>())
        {
            s.gameObject.SetActive(false);
        }
        // One frame runs with the spawners already inactive, so they add nothing, before the
        // player is returned.
        Run(1);
        return One<DemoPlayer2>();
    }

    /// <summary>
    /// The clone is always placed with no rotation, so its forward direction is world +z.
    /// </summary>
    static T Place<T>(T prefab, float x, float y, float z) where T : Object => Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);

    static MeleeEnemy2 Melee(float x, float z)
    {
        // The new enemy takes its player and objective targets from the player's Spawner, placed
        // at height 2 like the other test enemies.
        var s = One<DemoPlayer2>().Spawner;
        var melee = Place(s.MeleePrefab, x, 2, z);
        melee.targetTransform = s.player;
        melee.objectiveTransform = s.objective;
        return melee;
    }

    static int Enemies() => Count<MeleeEnemy2>() + Count<RangedEnemy2>() + Count<ObjEnemy>();

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        Load("MainMenu");
        One<MainMenu>().help();
        Assert.Equal("Guide", One<MainMenu>().gameObject.name);
        One<MainMenu>().backToMain();
        Assert.Equal("MainMenu", One<MainMenu>().gameObject.name);
        One<MainMenu>().playGame();
        Assert.NotNull(One<DemoPlayer2>());
    }

    [Fact]
    public void PlayerMovesAtSpeedIsPutBackAboveGroundAndStaysWhileDisabled()
    {
        var p = Quiet();
        // 8.49 on both x and z is 12/√2, a 12-unit move along the diagonal.
        Run(51, KeyCode.W, KeyCode.D);
        Near(8.49f, p.transform.position.x);
        Near(8.49f, p.transform.position.z);
        p.transform.position = new Vector3(0, -3, 0);
        Run(1);
        // After one frame, a player moved below the ground at y = -3 is back at y ≈ 1.02.
        Near(1.02f, p.transform.position.y);
        float x = p.transform.position.x;
        p.disabled = true;
        Run(10, KeyCode.D);
        Assert.Equal(x, p.transform.position.x);
    }

    [Fact]
    public void PlayerFacesTheGroundUnderTheMouseWithTheCameraAbove()
    {
        var p = Quiet();
        Input.mousePosition = new Vector3(700, 300, 0);
        Run(10, KeyCode.S);
        Near(1, p.transform.forward.x);
        Vector3 camera = One<PlayerParenty>().transform.position - p.transform.position;
        Near(0, camera.x);
        // The camera rig sits 16.1 straight above the player, with no x or z offset.
        Near(16.1f, camera.y);
        Near(0, camera.z);
    }

    [Fact]
    public void FireShootsEachIntervalReloadsAtZeroAndROnlyWhenNotFull()
    {
        var p = Quiet();
        Run(25, KeyCode.Mouse0);
        // Five bullets in 25 frames leave five of the ten rounds.
        Assert.Equal(5, Count<BulletController>());
        Assert.Equal(5, p.gun.ammo);
        Run(30, KeyCode.Mouse0);
        Assert.Equal(0, p.gun.ammo);
        // The ammo readout switches to "Reloading..." once the magazine hits zero.
        Assert.Equal("Reloading...", One<HealthText>().ammoText.text);
        Run(50);
        Assert.Equal(10, p.gun.ammo);
        // R with a full magazine starts no reload, so the reload sound stays silent.
        Run(1, KeyCode.R);
        Assert.False(p.reloadAudio.isPlaying);
        Run(1, KeyCode.Mouse0);
        Run(1, KeyCode.R);
        // After one shot, R starts a reload and the ammo reads zero until it finishes 50 frames
        // later.
        Assert.Equal(0, p.gun.ammo);
        Run(50);
        Assert.Equal(10, p.gun.ammo);
    }

    [Fact]
    public void AbilityThrowsABoulderOnlyOnceTheCooldownIsOver()
    {
        var p = Quiet();
        Run(1, KeyCode.F);
        Run(1);
        Run(1, KeyCode.F);
        Assert.Equal(1, Count<BulletController>());
        // 4.94 is a 5-second cooldown less three 0.02 s frames. The second press during the
        // cooldown threw nothing.
        Near(4.94f, p.gun.abilityCD);
        Run(250);
        Assert.Equal(0, p.gun.abilityCD);
        Run(1, KeyCode.F);
        // The first boulder has expired during the 250 frames, so this single bullet is the new
        // throw.
        Assert.Equal(1, Count<BulletController>());
    }

    [Fact]
    public void BulletsFlyForwardHitByTheirSourceAndVanish()
    {
        var p = Quiet();
        var bullet = Place(p.gun.bullet, -50, 1, -20);
        Run(10);
        // A bullet placed at z = -20 reaches z = -18 in 10 frames (0.2 s), which is 10 units per
        // second along +z.
        Near(-18, bullet.transform.position.z);
        Run(85);
        Assert.Equal(1, Count<BulletController>());
        Run(10);
        // The bullet still exists after 95 frames but is gone after 105, so its life ends between
        // 1.9 and 2.1 s.
        Assert.Equal(0, Count<BulletController>());

        var enemy = Melee(-30, -30).GetComponent<EnemyHealthManager>();
        var boss = Place(p.Spawner.BossPrefab, 40, 2, -40);
        boss.targetTransform = p.transform;
        Place(p.gun.bullet, -30, 2, -30);
        Place(p.gun.bullet, 40, 2, -40);
        Place(p.Spawner.rangedPrefab.gun.bullet, 0, 1, 0);
        Place(p.gun.bullet, 0, 1, 45);
        Run(1);
        Assert.Equal(2, enemy.health);
        Assert.Equal(19, boss.GetComponent<BossHealthManager>().health);
        Assert.Equal(9, p.health);
        // In one frame each placed bullet has hit what it was placed on and been removed: the
        // enemy, the boss, the player with a ranged enemy's bullet, and the one at z = 45.
        Assert.Equal(0, Count<BulletController>());
    }

    [Fact]
    public void EnemiesDieAtZeroHealthAndOneDrawInFiveLeavesACrystal()
    {
        Quiet();
        for (int seed = 0; seed < 20; seed++)
        {
            var enemy = Melee(-30, -30).GetComponent<EnemyHealthManager>();
            // The new enemy gets a frame before the seed is set, so the draw made after InitState
            // below is the one used when it dies.
            Run(1);
            Random.InitState(seed);
            // The drop is predicted by replaying the same seeded draw. Range(0, 5) gives 0 to 4
            // and only 4 passes the test, so one draw in five leaves a crystal.
            int crystals = Count<Crystal>() + (Random.Range(0, 5) > 3 ? 1 : 0);
            Random.InitState(seed);
            enemy.health = 0;
            Run(1);
            Assert.Equal(0, Count<EnemyHealthManager>());
            Assert.Equal(crystals, Count<Crystal>());
        }
        // Over 20 seeds at least one enemy dropped a crystal and at least one didn't.
        Assert.InRange(Count<Crystal>(), 1, 19);
    }

    [Fact]
    public void EnemiesCloseInOnTheNearerTargetAndStop()
    {
        var p = Quiet();
        // The objective's collision is turned off so that enemies reaching it stay there and can
        // be measured, instead of being removed as in the objective damage test.
        One<ObjectiveCollision>().gameObject.SetActive(false);
        var objective = p.Spawner.objective;
        var toPlayer = Melee(0, -8);
        var toObjective = Melee(0, 20);
        var walker = Place(p.Spawner.ObjPrefab, 5, 2, 10);
        walker.objectiveTransform = objective;
        var ranged = Place(p.Spawner.rangedPrefab, 0, 2, -30);
        ranged.targetTransform = p.transform;
        Run(200);
        Assert.InRange(Distance(toPlayer, p), 1.9f, 2);
        Assert.InRange(Distance(toObjective, objective), 0.9f, 1);
        Assert.InRange(Distance(walker, objective), 0.9f, 1);
        // Each enemy stops near its own range: about 2 from the player, 1 from the objective, 15
        // for the ranged one, which holds fire at that distance.
        Assert.InRange(Distance(ranged, p), 14.9f, 15);
        Assert.False(ranged.gun.isfiring);
        // At 13 units, inside the 15-unit range, the ranged enemy starts firing.
        p.transform.position = ranged.transform.position + new Vector3(0, 0, 13);
        Run(1);
        Assert.True(ranged.gun.isfiring);
    }

    [Fact]
    public void SpawnersAddEnemiesOfTheDrawnTypeOnTime()
    {
        for (int seed = 0; seed < 30; seed++)
        {
            Load("Demo2");
            Random.InitState(seed);
            var types = new int[3];
            for (int i = 0; i < 4; i++)
            {
                // The spawner's four draws are replayed in the same order. Range(1, 10) gives 1 to
                // 9: values 1 to 5 count as melee, 6 to 8 as ranged, and 9 as the objective
                // walker. The float and angle draws after it are taken only to keep the sequence
                // aligned.
                int type = Random.Range(1, 10);
                Random.Range(0f, 1f);
                Random.Range(0f, 1f);
                Random.Range(0, 360);
                types[type <= 5 ? 0 : type <= 8 ? 1 : 2]++;
            }
            Random.InitState(seed);
            Run(1);
            Assert.Equal(types, new[] { Count<MeleeEnemy2>(), Count<RangedEnemy2>(), Count<ObjEnemy>() });
        }
        Run(295);
        // 296 frames in all (5.92 s) still leave the first four enemies, while 10 more frames
        // (6.12 s) bring further spawns.
        Assert.Equal(4, Enemies());
        Run(10);
        Assert.True(Enemies() > 4);

        Load("Demo");
        Run(1);
        // The Demo scene's first frame adds two enemies, and after 206 frames (4.12 s) there are
        // two of each kind.
        Assert.Equal(2, Count<RangedEnemy2>() + Count<ObjEnemy>());
        Run(205);
        Assert.Equal(2, Count<RangedEnemy2>());
        Assert.Equal(2, Count<ObjEnemy>());
    }

    [Fact]
    public void MeleeTouchHurtsThePlayerOncePerSafeTimeUntilItDies()
    {
        var p = Quiet();
        Melee(0, 0);
        Run(1);
        // A melee touch takes 2 from the player's starting 10.
        Assert.Equal(8, p.health);
        Run(45);
        Melee(0, 0);
        Run(1);
        // A second touch 46 frames later does no damage, because the player is still within the
        // safe time.
        Assert.Equal(8, p.health);
        Run(10);
        p.health = 2;
        Melee(0, 0);
        Run(2);
        Assert.Equal(0, p.health);
        Assert.False(p.alive);
        Assert.Null(One<DemoPlayer2>());
        // At zero health the player object is gone and the HUD shows "Game Over!".
        Assert.Equal("Game Over!", One<HealthText>().gameOver.text);
    }

    [Fact]
    public void CrystalsCountAndPastTwelveBringTheBoss()
    {
        var p = Quiet();
        var crystal = p.Spawner.MeleePrefab.GetComponent<EnemyHealthManager>().CrystalPrefab;
        p.health = 3;
        p.CrystalCount = 11;
        Place(crystal, 0, 1.01f, 0);
        Run(1);
        Assert.Equal(12, p.CrystalCount);
        Assert.Equal(0, Count<Crystal>());
        // Twelve crystals are not yet enough for the boss; the 13th below spawns it at z ≈ 10.
        Assert.Null(One<BossHealthManager>());
        Place(crystal, 0, 1.01f, 0);
        Run(1);
        Near(10, One<BossHealthManager>().transform.position.z);
        // The boss arrival also restores health to 10 and sets the spawn times to 4 and 20.
        Assert.Equal(10, p.health);
        Assert.Equal(4, p.Spawner.spawnTime);
        Assert.Equal(20, p.secondSpawner.spawnTime);
    }

    [Fact]
    public void BossLeavesFiveCrystalsAndTheMissionEndsInTheMenu()
    {
        var p = Quiet();
        p.Spawner.SpawnBoss();
        Run(1);
        One<BossHealthManager>().health = 0;
        Run(2);
        Assert.Equal(5, Count<Crystal>());
        Assert.True(p.bossDefeated);
        Assert.Equal("Mission Complete", One<HealthText>().gameOver.text);
        Run(195);
        Assert.NotNull(One<HealthText>());
        Run(10);
        // The HUD remains through 197 frames after the win and the menu has loaded by 207, about
        // four seconds.
        Assert.Equal("MainMenu", One<MainMenu>().gameObject.name);
    }

    [Fact]
    public void EnemiesHurtTheObjectiveOncePerTimerDownToZeroAndGameOver()
    {
        Quiet();
        var heart = One<ObjectiveHealthManager>();
        Melee(0, 10);
        Run(1);
        Assert.Equal(9, heart.health);
        // An enemy that damages the objective is removed in the same frame.
        Assert.Equal(0, Enemies());
        Run(90);
        Melee(0, 10);
        Run(1);
        Assert.Equal(9, heart.health);
        // This one arrived within the damage timer, so it does no harm and stays.
        Assert.Equal(1, Enemies());
        Run(15);
        Melee(0, 10);
        Run(1);
        Assert.Equal(8, heart.health);
        heart.takeDamage(20);
        // 20 damage on 8 health leaves exactly zero.
        Assert.Equal(0, heart.health);
        Run(1);
        Assert.Equal("Game Over!", One<HealthText>().gameOver.text);
        Run(205);
        Assert.Equal("MainMenu", One<MainMenu>().gameObject.name);
    }

    [Fact]
    public void HudShowsHealthCrystalsStoneHeartAndAmmo()
    {
        var p = Quiet();
        p.health = 7;
        p.CrystalCount = 3;
        Run(1);
        var hud = One<HealthText>();
        Assert.Equal("Health: 7", hud.healthText.text);
        Assert.Equal("Crystals: 3", hud.crystalsText.text);
        // The labels are formatted differently: "Stone Heart:" has no space before the value, and
        // "Ammo :" has a space before the colon.
        Assert.Equal("Stone Heart:10", hud.ObjectiveHealth.text);
        Assert.Equal("Ammo : 10/10", hud.ammoText.text);
    }

    [Fact]
    public void TunnelPutsThePlayerBesideTheOtherEnd()
    {
        var p = Quiet();
        p.transform.position = new Vector3(-30, 1.02f, 0);
        Run(1);
        // Entering the tunnel disables the player for a short time. After two more frames the
        // player is free at (33, 0, 3).
        Assert.True(p.disabled);
        Run(2);
        Assert.False(p.disabled);
        Near(33, p.transform.position.x);
        Near(0, p.transform.position.y);
        Near(3, p.transform.position.z);
    }

    [Fact]
    public void CrystalObjectiveAndCoinSpinHalfATurnASecond()
    {
        var p = Quiet();
        var crystal = p.Spawner.MeleePrefab.GetComponent<EnemyHealthManager>().CrystalPrefab;
        Spins(One<Objective>(), Place(crystal, 30, 1, -30));
        Load("Coins");
        Run(1);
        Spins(One<Coin>());
    }

    [Fact]
    public void CoinsAppearEveryFiveSecondsAndArePickedUp()
    {
        Load("Coins");
        Random.InitState(1);
        Run(250);
        // Coins appear every five seconds: one after 250 frames, two after 255.
        Assert.Equal(1, Count<Coin>());
        Run(5);
        Assert.Equal(2, Count<Coin>());
        var player = One<PlayerCollision>();
        Run(51, KeyCode.A);
        Near(-5, player.transform.position.x);
        player.transform.position = One<Coin>().transform.position;
        // Picking up a coin prints "+1" and removes that coin. Space then prints the running
        // total.
        Assert.Equal("+1", Printed(1).Trim());
        Assert.Equal(1, Count<Coin>());
        Assert.Equal("Coins: 1", Printed(1, KeyCode.Space).Trim());
    }

    [Fact]
    public void DemoPlayerLosesHealthToEnemiesArrivingEveryFiveSeconds()
    {
        Load("Demo");
        Random.InitState(1);
        Run(250);
        Assert.Single(Object.FindObjectsOfType<GameObject>(), g => g.name == "Enemy");
        Run(5);
        var enemies = Object.FindObjectsOfType<GameObject>().Where(g => g.name == "Enemy").ToArray();
        Assert.Equal(2, enemies.Length);
        One<DemoPlayer>().transform.position = enemies[0].transform.position;
        // Touching an enemy leaves the player at 9. Space prints the current health, which is
        // still 9 on the next frame.
        Assert.Equal("9", Printed(1).Trim());
        Assert.Equal("9", Printed(1, KeyCode.Space).Trim());
    }

    [Fact]
    public void PracticePlayerWalksAndTheMouseTurnsItAndTiltsTheCamera()
    {
        Load("Practice1");
        Run(1);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        var player = One<Player>().transform;
        Vector3 forward = player.forward;
        Input.mousePosition = new Vector3(100, 1000, 0);
        Run(1);
        // Moving the mouse to (100, 1000) turns the player 20° about y and points the camera
        // straight up.
        Near(0, (Quaternion.Euler(0, 20, 0) * forward - player.forward).magnitude);
        Assert.InRange(One<MainCamera>().transform.forward.y, 0.999f, 1.001f);
        Vector3 start = player.position;
        Run(50, KeyCode.W);
        // 50 frames with W move the player 10 units along its forward vector, which is 10 units
        // per second.
        Near(0, (start + player.forward * 10 - player.position).magnitude);
    }

    [Fact]
    public void PracticeEnemiesChaseToTheirRangeAndTheRangedOneFacesThePlayer()
    {
        Load("Practice1");
        Run(300);
        var player = One<Player>();
        // After 6 seconds the plain enemy stands about 1.4 from the player and the melee one about
        // 5. The ranged one faces the player.
        Assert.InRange(Distance(One<Enemy>(), player), 1.3f, 1.5f);
        Assert.InRange(Distance(One<MeleeEnemy>(), player), 4.9f, 5);
        var ranged = One<RangedEnemy>().transform;
        Near(0, ((player.transform.position - ranged.position).normalized - ranged.forward).magnitude);
    }

    [Fact]
    public void CubeSpinsHoldingTheSphereAtTwiceTheScaleAndSpaceCentresIt()
    {
        Load("Practice1");
        Run(1);
        var cube = One<Cube>();
        // The sphere is a child of the cube at twice its scale. It turns with the cube, and Space
        // moves it to the world origin.
        Assert.Same(cube.transform, cube.sphere.parent);
        Near(2, cube.sphere.localScale.x);
        Spins(cube);
        Run(1, KeyCode.Space);
        Near(0, cube.sphere.position.magnitude);
    }
}
