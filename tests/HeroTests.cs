using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest
{
    /// <summary>
    /// Builds the hero with PlayerControl (jumpForce 8), RopeControl and a body, plus a separate
    /// jump button. No Step has run yet, so a test's first Step also sends Start.
    /// </summary>
    static Rigidbody2D Hero(out GameObject button)
    {
        PlayerControl control = Add<PlayerControl>("hero", "Player");
        control.jumpForce = 8;
        control.gameObject.AddComponent<RopeControl>();
        button = Add<JumpButton>("jump").gameObject;
        return control.gameObject.AddComponent<Rigidbody2D>();
    }

    [Fact]
    public void EachPressJumpsOnceAndOnALadderTheHeldButtonClimbs()
    {
        Rigidbody2D body = Hero(out GameObject button);
        Engine.PointerDown(button);
        Steps(4);
        Engine.PointerUp(button);
        Steps(1);
        Engine.PointerDown(button);
        Steps(2);
        // Two presses give two one-frame jumps of 8 × 0.25 = 2 each, so 4 in all. The first press
        // stayed held for four frames and still counted only once.
        Assert.Equal(4, body.velocity.y);
        button.GetComponent<JumpButton>().echelle = true;
        button.GetComponent<JumpButton>().speed = 3;
        body.velocity = new Vector2(5, -1);
        Steps(1);
        // On a ladder the still-held button replaces the whole velocity with (0, speed) in a
        // single frame, dropping both the x of 5 and the fall of -1.
        Assert.Equal(new Vector2(0, 3), body.velocity);
    }

    [Fact]
    public void TheHeroHangsOnTheRopeUntilHeJumps()
    {
        Transform hero = Hero(out GameObject button).transform;
        GameObject rope = Make("rope", "Rope");
        Engine.Touch(hero.gameObject, rope);
        rope.transform.position = new Vector3(2, 3, 0);
        Steps(1);
        // The rope moves after the touch, so the hero follows the rope's position frame by frame,
        // not just the point where he met it.
        Assert.Equal(new Vector3(2, 3, 0), hero.position);
        Engine.PointerDown(button);
        Steps(2);
        rope.transform.position = new Vector3(4, 3, 0);
        Steps(1);
        Assert.Equal(2, hero.position.x);
    }

    [Fact]
    public void TheWebSlowsTheHeroAndLetsTheSpiderMove()
    {
        Rigidbody2D body = Hero(out _);
        body.GetComponent<PlayerControl>().moveForce = 400;
        SpiderControl spider = Add<SpiderControl>("spider");
        spider.canMove = false;
        spider.speed = 2;
        spider.stopDown = -1;
        spider.stopUp = 1;
        AudioSource sound = Add<AudioSource>("web");
        sound.gameObject.AddComponent<Toile>();
        Input.axes["Horizontal"] = 1;
        Steps(1);
        Engine.Touch(body.gameObject, sound.gameObject);
        Steps(2);
        // 100 a frame until the web slows him, then 37.5.
        Assert.Equal(237.5f, body.velocity.x);
        // The spider at speed 2 has moved 0.5 = 2 × 0.25, which is one frame's worth of the two.
        Assert.Equal(-0.5f, spider.transform.position.y);
        Assert.True(sound.isPlaying);
        Engine.Leave(body.gameObject, sound.gameObject);
        // Leaving the web gives back the full moveForce of 400 and stops both the spider and the
        // web's sound, with no Step needed.
        Assert.Equal(400, body.GetComponent<PlayerControl>().moveForce);
        Assert.False(spider.canMove || sound.isPlaying);
    }

    /// <summary>The objects that Mort and RestartGame look up, and an enemy.</summary>
    static void LivesScene()
    {
        Mort mort = Add<Mort>("hero", "Player");
        mort.gameObject.AddComponent<AudioSource>();
        mort.respawnX = 3;
        mort.Death = new AudioClip { name = "Death" };
        mort.police = new AudioClip { name = "police" };
        foreach (string name in new[] { "Vies", "Message" })
            Add<Msg>(name).msgContenair = GameObject.Find(name).AddComponent<Text>();
        Add<Image>("Game Over").gameObject.AddComponent<RestartGame>();
        Add<Text>("Game Over Text").transform.parent = GameObject.Find("Game Over").transform;
        Make("enemy", "Enemy");
    }

    static void Hits(int count)
    {
        for (int hit = 0; hit < count; hit++)
        {
            Engine.Touch(GameObject.Find("hero"), GameObject.Find("enemy"));
            Engine.Leave(GameObject.Find("hero"), GameObject.Find("enemy"));
            Steps(1);
        }
    }

    static bool[] GameOverShown() => new[] { Find<Image>("Game Over").enabled, Find<RestartGame>("Game Over").enabled, Find<Text>("Game Over Text").enabled };

    [Fact]
    public void TheHeroSurvivesTenHitsAndTheEleventhEndsTheGame()
    {
        LivesScene();
        Steps(1);
        Assert.Equal("Life: 10", Find<Text>("Vies").text);
        Hits(10);
        Assert.Equal("Life: 0", Find<Text>("Vies").text);
        // Each of the ten hits sends the hero back to respawnX 3 and plays Death once.
        Assert.Equal(3, GameObject.Find("hero").transform.position.x);
        Assert.Equal(10, Said("hero plays Death"));
        Assert.All(GameOverShown(), Assert.False);
        Hits(1);
        Assert.Equal(1, Said("hero plays police"));
        Assert.All(GameOverShown(), Assert.True);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("GAME OVER ! You've been arrested", Find<Text>("Message").text);
        // The eleventh hit, at 0 lives, does not respawn him: he ends at x 0 instead of respawnX
        // 3.
        Assert.Equal(0, GameObject.Find("hero").transform.position.x);
    }

    [Fact]
    public void RestartReloadsTheSceneOnlyAfterGameOver()
    {
        Engine.scenes[0] = LivesScene;
        Engine.Load(0);
        Steps(1);
        PlayerPrefs.SetInt("EntreeKey", 1);
        // This press comes before game over and must change nothing, so the key is still stored
        // after the hits.
        Engine.PointerDown(GameObject.Find("Game Over"));
        Hits(11);
        Assert.True(PlayerPrefs.HasKey("EntreeKey"));
        Assert.Equal(0, Time.timeScale);
        Engine.PointerDown(GameObject.Find("Game Over"));
        // Two Steps: a scene load asked for during a Step runs at that Step's end, and the rebuilt
        // scene's scripts only start in the next one.
        Steps(2);
        // Engine.Load clears neither PlayerPrefs nor the time scale, so the restart itself must
        // remove EntreeKey and set the time scale back to 1.
        Assert.False(PlayerPrefs.HasKey("EntreeKey"));
        Assert.Equal("Life: 10", Find<Text>("Vies").text);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void StairsShrinkTheHerosCircleUntilHeLeaves()
    {
        CircleCollider2D circle = Add<CircleCollider2D>("hero", "Player");
        Escalier feet = Add<Escalier>("feet");
        feet.transform.parent = circle.transform;
        GameObject stairs = Make("stairs", "Escalier");
        // No Step runs here: Escalier on the child object changes its parent's CircleCollider2D
        // straight from the trigger messages.
        Engine.Touch(feet.gameObject, stairs);
        Assert.Equal(0.1f, circle.radius);
        Engine.Leave(feet.gameObject, stairs);
        Assert.Equal(0.37f, circle.radius);
    }
}
