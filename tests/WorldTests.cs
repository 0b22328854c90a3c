/*
 * Tests the world's objects: the vase, key and door, the elevator, the spike spawner and the
 * torture spike, VerticalEnemy's movement and removal, the zombie hand and the butler. Each test
 * places objects by name and tag and touches them with a hero tagged Player or with tagged
 * objects. It runs Steps of a chosen length and checks positions, scales, flags, PlayerPrefs and
 * whether Find still returns an object. Removals show only after the Step that ends them.
 */
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest
{
    [Fact]
    public void TheBrokenVaseGivesTheKeyThatOpensTheDoor()
    {
        GameObject hero = Make("hero", "Player"), door = Add<ElevatorDoor>("door").gameObject;
        hero.AddComponent<EntreeBriserVase>().BriserVase = new AudioClip { name = "crash" };
        SpriteRenderer vase = Add<SpriteRenderer>("vase", "Vase"), key = Add<SpriteRenderer>("EntreeKey");
        vase.gameObject.AddComponent<AudioSource>();
        key.gameObject.AddComponent<PrendreObjet>();
        key.enabled = false;
        Engine.Touch(hero, key.gameObject);
        Engine.Touch(hero, door);
        // Before the vase breaks, touching the hidden key and the door takes nothing and opens
        // nothing.
        Steps(1);
        Assert.NotNull(GameObject.Find("EntreeKey"));
        Assert.NotNull(GameObject.Find("door"));
        Engine.Touch(hero, vase.gameObject);
        Assert.Equal(1, Said("vase plays crash"));
        Assert.True(!vase.enabled && key.enabled);
        Engine.Touch(hero, key.gameObject);
        Engine.Touch(hero, door);
        // The key's PlayerPrefs entry is written during its touch, so the door touched right after
        // already finds it. Both removals wait for the end of this Step.
        Steps(1);
        Assert.True(PlayerPrefs.HasKey("EntreeKey"));
        Assert.Null(GameObject.Find("EntreeKey"));
        Assert.Null(GameObject.Find("door"));
    }

    [Fact]
    public void TheElevatorRisesAfterThePlayersTouchUntilItPassesTheTop()
    {
        Transform elevator = Add<Elevator>("Elevator").transform;
        Steps(1, 0.125f);
        Assert.Equal(0, elevator.localPosition.y);
        Engine.Touch(Make("hero", "Player"), elevator.gameObject);
        Steps(4, 0.125f);
        Assert.Equal(0.75f, elevator.localPosition.y);
    }

    [Fact]
    public void SpikesRiseBesideTheHeroWhileHeIsInTheZone()
    {
        GameObject hero = Make("hero", "Player");
        hero.transform.position = new Vector3(10, 0, 0);
        SpikeTranslation prefab = Add<SpikeTranslation>("spike");
        prefab.enabled = false;
        prefab.reverseY = true;
        prefab.speed = 2;
        prefab.stopDown = -20;
        SpikeSpawner spawner = Add<SpikeSpawner>("zone");
        spawner.prefab = prefab.gameObject;
        spawner.offSet = 3;
        Engine.Touch(hero, spawner.gameObject);
        // Six frames let the spawner clone the disabled prefab. Instantiate copies the prefab's
        // reverseY, speed and stopDown into the clone field by field.
        Steps(6);
        Transform spike = GameObject.Find("spike(Clone)").transform;
        Assert.Equal(new Vector3(2, 2, 0), spike.localScale);
        Vector3 dropped = spike.position;
        Steps(1);
        // The x of 7 is the hero's x of 10 minus offSet 3, and the rise of 0.5 is speed 2 × 0.25
        // s.
        Assert.Equal(new Vector3(7, dropped.y + 0.5f, 0), spike.position);
        Engine.Leave(hero, spawner.gameObject);
        // Said counts the Spike2 lines printed so far, and none may be added once the hero has
        // left the zone.
        int spawned = Said("Spike2");
        Steps(8);
        Assert.Equal(spawned, Said("Spike2"));
    }

    [Fact]
    public void TheTortureSpikeWaitsThenShuttlesPausingAtEachEnd()
    {
        TortureSpike torture = Add<TortureSpike>("torture");
        torture.transform.eulerAngles = new Vector3(0, 0, 90);
        torture.offset = 1;
        torture.limitLeft = -2;
        torture.limitRight = 2;
        // Frames of 0.25 s and the x after each run of them: still for the first second, left at 2 a
        // second, 1 s at the left end, right at 10 a second, 3 s at the right end.
        foreach ((int frames, float x) in new[] { (5, 0f), (4, -2f), (4, -2f), (2, 3f), (12, 3f), (1, 2.5f) })
        {
            // From -2, two frames at 10 a second reach 3. The last frame, at 2 a second, brings
            // the spike back 0.5 to 2.5.
            Steps(frames);
            Assert.Equal(x, torture.transform.localPosition.x);
        }
    }

    /// <summary>
    /// Every enemy made here moves at speed 2 between stopDown -3 and stopUp 3.
    /// </summary>
    static VerticalEnemy Enemy(string name)
    {
        VerticalEnemy enemy = Add<VerticalEnemy>(name);
        enemy.speed = 2;
        enemy.stopDown = -3;
        enemy.stopUp = 3;
        return enemy;
    }

    [Fact]
    public void AVerticalEnemyIsRemovedPastItsStopsOrByTheTouchItsFlagAsksFor()
    {
        Enemy("falling").speedDown = 2.5f;
        VerticalEnemy rising = Enemy("rising");
        rising.reverseY = true;
        rising.speedUp = 2.5f;
        VerticalEnemy byDestroyer = Enemy("by destroyer"), byDoor = Enemy("by door");
        byDestroyer.canMove = byDoor.canMove = false;
        byDestroyer.onColliderDestroy = byDoor.onDoorDestroy = true;
        GameObject destroyer = Make("destroyer", "Destroyer"), door = Make("door", "Porte");
        // Each flagged enemy first touches the other kind of object, and that touch must not
        // remove it.
        Engine.Touch(byDestroyer.gameObject, door);
        Engine.Touch(byDoor.gameObject, destroyer);
        Steps(2, 0.5f);
        // Two 0.5 s frames at speedDown or speedUp 2.5 move the free enemies 2.5 each, still
        // inside the stops.
        Assert.Equal(-2.5f, GameObject.Find("falling").transform.position.y);
        Assert.Equal(2.5f, rising.transform.position.y);
        Assert.NotNull(GameObject.Find("by destroyer"));
        Assert.NotNull(GameObject.Find("by door"));
        Engine.Touch(byDestroyer.gameObject, destroyer);
        Engine.Touch(byDoor.gameObject, door);
        // One more 0.5 s frame takes the free enemies to ±3.75, past the stops at ±3. The matching
        // touches remove the other two.
        Steps(1, 0.5f);
        Assert.All(new[] { "falling", "rising", "by destroyer", "by door" }, name => Assert.Null(GameObject.Find(name)));
    }

    [Fact]
    public void AVerticalEnemyTurnsAtItsLimitsAndFlipsOnlyWhenAsked()
    {
        VerticalEnemy flipping = Enemy("flipping"), turning = Enemy("turning");
        turning.needFlip = false;
        foreach (VerticalEnemy enemy in new[] { flipping, turning })
        {
            enemy.allerRetourY = enemy.stopReverse = true;
            enemy.limitDown = -1;
            enemy.limitUp = 1;
        }
        // At speed 2, each 0.5 s frame moves 1, so the positions run -1, 0, 1, 0 over four frames
        // with one turn at each limit. Flipping's scale goes to -1 and back to 1, while turning's
        // scale never changes.
        Steps(2, 0.5f);
        Assert.Equal(-1, flipping.transform.localScale.y);
        Assert.Equal(1, turning.transform.localScale.y);
        Steps(2, 0.5f);
        Assert.Equal(1, flipping.transform.localScale.y);
        Assert.Equal(0, turning.transform.position.y);
    }

    [Fact]
    public void AZombieHandShowsWhileThePlayerStays()
    {
        SpriteRenderer zombie = Add<SpriteRenderer>("zombie");
        zombie.enabled = false;
        GameObject hand = Add<ZombieHand>("hand").gameObject, hero = Make("hero", "Player");
        hand.transform.parent = zombie.transform;
        Engine.Touch(hero, hand);
        // Unlike the leave, the zombie's showing is checked only after a Step, in which the
        // standing contact also gets OnTriggerStay2D.
        Steps(1);
        Assert.True(zombie.enabled);
        Engine.Leave(hero, hand);
        Assert.False(zombie.enabled);
    }

    [Fact]
    public void TheButlerWakesWhileThePlayerIsNear()
    {
        MajordomeAwake butler = Add<MajordomeAwake>("butler");
        Animator anim = butler.anim = butler.gameObject.AddComponent<Animator>();
        SpriteRenderer bubble = Add<SpriteRenderer>("bullePenseeMajordome");
        bubble.enabled = false;
        GameObject hero = Make("hero", "Player");
        Engine.Touch(hero, butler.gameObject);
        Steps(1);
        Assert.True(bubble.enabled && anim.GetBool("Light") && !anim.GetBool("StopIdle"));
        Engine.Leave(hero, butler.gameObject);
        // Leaving undoes all three at once, without a Step.
        Assert.True(!bubble.enabled && !anim.GetBool("Light") && anim.GetBool("StopIdle"));
    }
}
