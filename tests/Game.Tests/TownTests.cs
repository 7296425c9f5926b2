/*
 * Covers enemies and town life: a gunman, a melee enemy, enemy blows and shots, spawners, peds,
 * cops, a spot spawner and animals. Enemy and ped scripts raise GameInit.spawnedEnemies and
 * spawnedPeds when they start, and the tests check the counts fall back when they die or leave.
 * Damage arrives through OnDamage messages, triggers from tagged colliders or collisions, and is
 * tracked in enemyDamage until the object is destroyed with a body or drop left behind. Peds and
 * cops also feed the wanted state in GameInit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Enemies, and town life with the wanted level.</summary>
public class TownTests : GameTest
{
    /// <summary>
    /// Registers a new named object as a prefab, so its copies are named with (Clone) and can be
    /// found.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

    [Fact]
    public void GunmanChasesShootsAndDiesWithADrop()
    {
        var player = Player(Vector3.zero);
        var bandit = WorldTests.Bandit(new Vector3(0, 0, 40));
        bandit.DeadMan.AddComponent<Rigidbody>();
        bandit.DeadMan.AddComponent<DropDeadBody>();
        Engine.Step();
        Assert.Equal(1, GameInit.spawnedEnemies);
        // In one second the bandit closes from 40 to between 33 and 35 and draws its gun.
        Engine.Run(1f);
        Assert.InRange(bandit.transform.position.z, 33f, 35f);
        Assert.True(bandit.CopWithGun.activeSelf);
        // Placed 10 units away for nine seconds, it fires a shot moving at about 50 units a second
        // toward the player in −z.
        bandit.transform.position = new Vector3(0, 0, 10);
        Engine.Run(9f);
        var shot = GameObject.Find("BanditShot(Clone)");
        Assert.InRange(shot.GetComponent<Rigidbody>().velocity.z, -50f, -49f);

        // 4 damage leaves enemyDamage at 6.
        bandit.SendMessage("OnDamage", 4);
        Assert.Equal(6f, bandit.enemyDamage);
        // An explosion-tagged trigger kills it outright and the enemy count drops to 0.
        bandit.SendMessage("OnTriggerEnter", new GameObject { tag = "ExplosionTag" }.AddComponent<BoxCollider>());
        Engine.Step();
        Assert.False(bandit);
        Assert.Equal(0, GameInit.spawnedEnemies);
        // The body appears a step later with a spin, and exactly one of the three pickups is
        // dropped.
        Engine.Step();
        Assert.NotEqual(Vector3.zero, GameObject.Find("DeadBandit(Clone)").GetComponent<Rigidbody>().angularVelocity);
        Assert.Single(new[] { "GunPick(Clone)", "CashPick(Clone)", "HealthPick(Clone)" }, n => GameObject.Find(n) != null);
    }

    [Fact]
    public void FarGunmanGoesAway()
    {
        Player(Vector3.zero);
        var bandit = WorldTests.Bandit(new Vector3(0, 0, 95));
        // At 95 units the gunman is removed within two steps.
        Engine.Step(); Engine.Step();
        Assert.Equal((false, 0), ((bool)bandit, GameInit.spawnedEnemies));
    }

    [Fact]
    public void MeleeEnemyChasesAndThreeBlowsKillIt()
    {
        Player(Vector3.zero);
        var prefab = new GameObject("Ninja") { tag = "Enemy" };
        var ninja = prefab.AddComponent<FollowPlayerScript>();
        ninja.animationTarget = prefab.AddComponent<Animation>();
        ninja.StartPrtcl = ninja.HitSprkPrcl = ninja.BloodPrtcl = ninja.SwrdPrtcl = Prefab("Smoke");
        ninja.DeadNinja = Prefab("DeadNinja");
        Engine.Prefab(prefab);
        // The test drives the copy placed 9 units ahead of the player.
        ninja = ((GameObject)Object.Instantiate(prefab, new Vector3(0, 0, 9), Quaternion.identity)).GetComponent<FollowPlayerScript>();
        Engine.Run(0.2f);
        Assert.Equal(1, GameInit.spawnedEnemies);
        // In 0.2 s it closes from 9 to between 7.7 and 8.1 while playing run001.
        Assert.InRange(ninja.transform.position.z, 7.7f, 8.1f);
        Assert.True(ninja.animationTarget.IsPlaying("run001"));
        var sword = new Collision { gameObject = new GameObject("Sword") { tag = "Attack" } };
        // Two collisions with an Attack-tagged object leave enemyDamage at 6 and play hit001.
        ninja.SendMessage("OnCollisionEnter", sword);
        ninja.SendMessage("OnCollisionEnter", sword);
        Assert.Equal(6f, ninja.enemyDamage);
        Assert.True(ninja.animationTarget.IsPlaying("hit001"));
        // With enemyDamage set to 2 and 3.2 s passed, one more blow kills it and leaves a
        // DeadNinja.
        ninja.enemyDamage = 2;
        Engine.Run(3.2f);
        ninja.SendMessage("OnCollisionEnter", sword);
        Engine.Step();
        Assert.Equal((false, 0), ((bool)ninja, GameInit.spawnedEnemies));
        Assert.NotNull(GameObject.Find("DeadNinja(Clone)"));
    }

    [Fact]
    public void EnemyHitsHurtUnlessGuardedAndShotsHurtOnContact()
    {
        var player = Player(Vector3.zero);
        var blow = new GameObject("Blow").AddComponent<BadHitScr>();
        blow.BloodPrtcl = Prefab("Blood"); blow.SparkPrtcl = Prefab("Spark");
        Engine.Prefab(blow.gameObject);
        // A blow placed one unit from the player sets getshit to 2.
        Object.Instantiate(blow.gameObject, new Vector3(0, 0, 1), Quaternion.identity);
        Engine.Step();
        Assert.Equal(2f, AnimationController.getshit);
        // With guard up the blow does no harm and leaves a spark instead.
        AnimationController.getshit = 0; BtnGuardScr.guarded = 1;
        Object.Instantiate(blow.gameObject, new Vector3(0, 0, 1), Quaternion.identity);
        Engine.Step();
        Assert.Equal(0f, AnimationController.getshit);
        Assert.NotNull(GameObject.Find("Spark(Clone)"));

        var shot = Make<BadShotScr>();
        shot.ShotPrtclPrf = shot.BloodPrtcl = Prefab("Flash");
        Engine.Step();
        // A shot entering the player takes health to 96 and is moved to y 9999.
        shot.SendMessage("OnTriggerEnter", player);
        Assert.Equal((96f, 9999f), (GameInit.Health, shot.transform.position.y));
        // The shot is destroyed within two seconds.
        Engine.Run(2f);
        Assert.False(shot);
    }

    [Fact]
    public void SpawnersBringTheirGroups()
    {
        var player = Player(Vector3.zero);
        MainCamera().transform.position = new Vector3(0, 0, -80);
        var spawner = Make<SpawnBadScr>();
        spawner.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        spawner.spawnobject = Prefab("GangA"); spawner.spawnobject2 = Prefab("GangB"); spawner.spawnobject3 = Prefab("GangC");
        Engine.Step();
        // One entry spawns three to five gang objects and turns the trigger off.
        spawner.SendMessage("OnTriggerEnter", player);
        int group = Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name.StartsWith("Gang"));
        Assert.InRange(group, 3, 5);
        Assert.False(spawner.GetComponent<Collider>().enabled);
        // After 40.1 s the trigger is on again.
        Engine.Run(40.1f);
        Assert.True(spawner.GetComponent<Collider>().enabled);

        var kinds = new[] { Prefab("Wolf"), Prefab("Bear") };
        // Eight triggers share the two kinds, so both wolf and bear are expected to appear.
        for (int i = 0; i < 8; i++)
        {
            var trigger = Make<SpawnOnTrigger>();
            trigger.spawnObjects = kinds;
            trigger.SendMessage("OnTriggerEnter", player);
        }
        Engine.Step();
        // Every SpawnOnTrigger destroys itself after spawning.
        Assert.Empty(Object.FindObjectsOfType(typeof(SpawnOnTrigger)));
        Assert.NotNull(GameObject.Find("Wolf(Clone)"));
        Assert.NotNull(GameObject.Find("Bear(Clone)"));
    }

    /// <summary>
    /// Builds a ped template with its prefabs, registers it, and returns a copy at the given point;
    /// the template stays in the scene.
    /// </summary>
    static pedscript Ped(Vector3 at)
    {
        var ped = new GameObject("Ped").AddComponent<pedscript>();
        ped.animationTarget = ped.gameObject.AddComponent<Animation>();
        ped.gameObject.AddComponent<AudioSource>();
        ped.cashPref = Prefab("Cash"); ped.DeadMan = Prefab("DeadPed"); ped.BloodPrtcl = Prefab("Blood");
        Engine.Prefab(ped.gameObject);
        return ((GameObject)Object.Instantiate(ped.gameObject, at, Quaternion.identity)).GetComponent<pedscript>();
    }

    [Fact]
    public void PedsWanderFleeAnAlertAndTheirDeathRaisesTheWantedTimer()
    {
        MainCamera();
        var ped = Ped(new Vector3(0, 0, 10));
        Engine.Step();
        Assert.Equal(1, GameInit.spawnedPeds);
        // A pedalert of 20 makes the ped run 8 units in one second.
        CamSrc.pedalert = 20;
        var from = ped.transform.position;
        Engine.Run(1f);
        Assert.Equal(8f, Vector3.Distance(from, ped.transform.position), 1);
        Assert.True(ped.animationTarget.IsPlaying("run001"));

        // After OnDamage 4 and an Attack trigger, enemyDamage reads 4.
        ped.SendMessage("OnDamage", 4);
        ped.SendMessage("OnTriggerEnter", new GameObject { tag = "Attack" }.AddComponent<BoxCollider>());
        Assert.Equal(4f, ped.enemyDamage);
        // A Player-tagged collision while CamSrc.PlinCar is set kills the ped, adds 15 to the
        // timer (20 becomes 35) and drops cash.
        GameInit.wanTimer = 20;
        CamSrc.PlinCar = true;
        ped.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject { tag = "Player" } });
        Engine.Step();
        Assert.False(ped);
        Assert.Equal((35f, 0), (GameInit.wanTimer, GameInit.spawnedPeds));
        Assert.NotNull(GameObject.Find("Cash(Clone)"));
    }

    [Fact]
    public void CopsFightOnlyWhileWantedAndAHurtCopStartsIt()
    {
        var player = Player(new Vector3(0, 0, 0));
        MainCamera();
        CamSrc.whoToLookAt = player.transform;
        var cop = new GameObject("Cop").AddComponent<PCopScript>();
        cop.animationTarget = cop.gameObject.AddComponent<Animation>();
        foreach (var part in new[] { "ShootingPointA", "UpperBody", "WithGun" }) new GameObject(part).transform.SetParent(cop.transform);
        cop.CopUpperBody = cop.transform.Find("UpperBody").gameObject;
        cop.CopWithGun = cop.transform.Find("WithGun").gameObject;
        cop.GunShot = Prefab("CopShot").AddComponent<Rigidbody>();
        cop.DeadMan = Prefab("DeadCop"); cop.gunpickPref = Prefab("Gun");
        cop.transform.position = new Vector3(0, 0, 8);
        // With no wanted level the cop stays unarmed and fires nothing.
        Engine.Run(1f);
        Assert.Equal((true, false), (cop.CopUpperBody.activeSelf, cop.CopWithGun.activeSelf));
        Assert.Null(GameObject.Find("CopShot(Clone)"));

        // Damaging a cop sets wanted level 1 and the timer to 100.
        cop.SendMessage("OnDamage", 4);
        Assert.Equal((1, 100f), (GameInit.Wanted, GameInit.wanTimer));
        // Half a second later it has drawn its gun and closed to about 5 units; within five more
        // seconds it fires.
        Engine.Run(0.5f);
        Assert.True(cop.CopWithGun.activeSelf);
        Assert.InRange(cop.transform.position.z, 4.5f, 5.01f);
        Engine.Run(5f);
        Assert.NotNull(GameObject.Find("CopShot(Clone)"));
    }

    [Fact]
    public void SpotSpawnerFillsTheStreetUpToItsCap()
    {
        MainCamera();
        var spot = Make<SpotSpwnScr>();
        // The first spawn list holds a destroyed object for one step.
        spot.spawnObjects = new[] { Ped(new Vector3(0, -100, 0)).gameObject };
        Object.Destroy(spot.spawnObjects[0]);
        Engine.Step();
        // It is then given a registered copy of a ped as its prefab.
        spot.spawnObjects = new[] { Engine.Prefab(Object.Instantiate(Ped(Vector3.zero).gameObject) as GameObject) };
        // After three seconds the ped count is between 4 and 5.
        Engine.Run(3f);
        Assert.InRange(GameInit.spawnedPeds, 4, 5);
    }

    [Fact]
    public void AnimalsFleeAHit()
    {
        var deer = Make<AnimalAIscr>();
        deer.animationTarget = deer.gameObject.AddComponent<Animation>();
        deer.gameObject.AddComponent<AudioSource>();
        Engine.Step();
        var hit = new GameObject("HitArea") { tag = "HitArea" };
        hit.transform.rotation = Quaternion.Euler(0, 45, 0);
        // A hit area turned to 45° turns the deer to the same yaw and plays getHit.
        deer.SendMessage("OnTriggerEnter", hit.AddComponent<BoxCollider>());
        Assert.Equal(45f, deer.transform.eulerAngles.y, 1);
        Assert.True(deer.animationTarget.IsPlaying("getHit"));
        // It then moves 1.5 units in half a second, and a second later plays run.
        var from = deer.transform.position;
        Engine.Run(0.5f);
        Assert.Equal(1.5f, Vector3.Distance(from, deer.transform.position), 1);
        Engine.Run(1f);
        Assert.True(deer.animationTarget.IsPlaying("run"));
    }
}
