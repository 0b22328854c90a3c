// The start: plays the host's part in the Unity stand-in (stubs/). It builds one scene of the
// game as build index 0, then plays a short run and prints what the scene shows.
using System;
using UnityEngine;
using UnityEngine.UI;

// This builder is only registered here, not run. Engine.Load(0) calls it, and calls it again on
// every reload, so each object is built fresh.
Engine.scenes[0] = () =>
{
    GameObject hero = new GameObject("hero") { tag = "Player" };
    hero.AddComponent<Rigidbody2D>();
    hero.AddComponent<AudioSource>();
    // With 0.25 s frames, each frame that mJump is raised adds 20 × 0.25 = 5 to the upward
    // velocity.
    hero.AddComponent<PlayerControl>().jumpForce = 20;
    hero.AddComponent<RopeControl>();
    hero.AddComponent<EntreeBriserVase>().BriserVase = new AudioClip { name = "BriserVase" };
    Mort mort = hero.AddComponent<Mort>();
    mort.respawnX = -5;
    mort.Death = new AudioClip { name = "Death" };
    mort.police = new AudioClip { name = "police" };
    new GameObject("Main Camera").AddComponent<AudioSource>().Play();
    // Each label object gets a Msg and the Text it writes to. Find returns the object just made
    // because it is the first one with that name.
    foreach (string name in new[] { "Vies", "Message" })
        new GameObject(name).AddComponent<Msg>().msgContenair = GameObject.Find(name).AddComponent<Text>();
    new GameObject("Game Over").AddComponent<Image>().gameObject.AddComponent<RestartGame>();
    new GameObject("Game Over Text").AddComponent<Text>().transform.parent = GameObject.Find("Game Over").transform;
    new GameObject("EntreeKey").AddComponent<PrendreObjet>().gameObject.AddComponent<SpriteRenderer>().enabled = false;
    new GameObject("vase") { tag = "Vase" }.AddComponent<AudioSource>().gameObject.AddComponent<SpriteRenderer>();
    new GameObject("door").AddComponent<ElevatorDoor>();
    new GameObject("Elevator").AddComponent<Elevator>().transform.localPosition = new Vector3(0, -6.23f, 0);
    new GameObject("spider").AddComponent<SpiderControl>().canMove = false;
    new GameObject("web").AddComponent<AudioSource>().gameObject.AddComponent<Toile>();
    new GameObject("bullePenseeMajordome").AddComponent<SpriteRenderer>().enabled = false;
    MajordomeAwake butler = new GameObject("Majordome").AddComponent<MajordomeAwake>();
    butler.anim = butler.gameObject.AddComponent<Animator>();
    new GameObject("jump").AddComponent<JumpButton>();
    new GameObject("police officer") { tag = "Enemy" };
};

Engine.Load(0);
// The lives text stays empty until this first Step has run the scripts' Start and Update.
Engine.Step(0.25f);
GameObject hero = GameObject.Find("hero");
string Life() => GameObject.Find("Vies").GetComponent<Text>().text;
Console.WriteLine(Life());

Engine.PointerDown(GameObject.Find("jump"));
Engine.Step(0.25f);
Engine.Step(0.25f);
Engine.PointerUp(GameObject.Find("jump"));
Console.WriteLine("jump: the hero's upward velocity is " + hero.GetComponent<Rigidbody2D>().velocity.y);

// Touches act at once without a Step, so the vase is broken before the key is touched.
Engine.Touch(hero, GameObject.Find("vase"));
Engine.Touch(hero, GameObject.Find("EntreeKey"));
// The key's PlayerPrefs entry is set during the touch, but the key object leaves only at the end
// of this Step.
Engine.Step(0.25f);
Console.WriteLine("key taken: " + PlayerPrefs.HasKey("EntreeKey"));
Engine.Touch(hero, GameObject.Find("door"));
Engine.Step(0.25f);
// Find gives null only once a Step has removed the destroyed door.
Console.WriteLine("door opened: " + (GameObject.Find("door") == null));

Engine.Touch(hero, GameObject.Find("Elevator"));
// Sixteen frames of 0.25 s give the elevator 4 s of movement from its start at y -6.23.
for (int frame = 0; frame < 16; frame++) Engine.Step(0.25f);
Console.WriteLine("the elevator stopped at y " + GameObject.Find("Elevator").transform.localPosition.y);

// Ten hits each cost a life and send the hero back to respawnX -5. The eleventh ends the game and
// stops time.
for (int hit = 0; hit < 11; hit++)
{
    Engine.Touch(hero, GameObject.Find("police officer"));
    // Leaving right away keeps the contact from sending OnTriggerStay2D on later Steps.
    Engine.Leave(hero, GameObject.Find("police officer"));
    Engine.Step(0.25f);
    Console.WriteLine(Life() + ", the hero is at x " + hero.transform.position.x);
}
Console.WriteLine(GameObject.Find("Message").GetComponent<Text>().text + ", time scale " + Time.timeScale);

Engine.PointerDown(GameObject.Find("Game Over"));
// Two Steps: the reload asked for by the Game Over press runs at the end of the first, and the new
// scene's scripts start in the second.
Engine.Step(0.25f);
Engine.Step(0.25f);
Console.WriteLine("restart: " + Life() + ", time scale " + Time.timeScale);
