/*
 * Tests the sound and text scripts: the mute button, room music, songs played on triggers, the gem
 * count and the message label. Each test sets up a few named objects and drives them with Steps,
 * touches and presses. It then checks AudioSource.isPlaying, the Image sprite, or the lines that
 * PlayOneShot prints through Debug.Log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundAndTextTests : SceneTest
{
    [Fact]
    public void TheMuteButtonTogglesTheMusicAndASceneStartsAsItWasLeft()
    {
        Sprite normal = new Sprite(), muted = new Sprite();
        Engine.scenes[0] = () =>
        {
            Add<AudioSource>("Main Camera").Play();
            MuteMusique mute = Add<MuteMusique>("mute");
            mute.gameObject.AddComponent<Image>();
            mute.btnNormal = normal;
            mute.btnMuted = muted;
        };
        Engine.Load(0);
        Steps(1);
        foreach ((bool playing, Sprite sprite) in new[] { (false, muted), (true, normal), (false, muted) })
        {
            Engine.PointerDown(GameObject.Find("mute"));
            // Starting from music that plays, each press flips the music and the button's sprite
            // together.
            Assert.Equal(playing, Find<AudioSource>("Main Camera").isPlaying);
            Assert.Same(sprite, Find<Image>("mute").sprite);
        }
        // Load rebuilds the objects and the builder plays the music again, yet after the first
        // Step the music is off. So the muted state outlives Load, which clears neither
        // PlayerPrefs nor other static state.
        Engine.Load(0);
        Steps(1);
        Assert.False(Find<AudioSource>("Main Camera").isPlaying);
        Assert.Same(muted, Find<Image>("mute").sprite);
    }

    [Fact]
    public void TheRoomPlaysItsMusicWhileThePlayerIsInsideAndASilentRoomTakesTheVisit()
    {
        AudioSource music = Add<AudioSource>("room");
        GameObject room = music.gameObject, silentRoom = Add<RoomMusique>("silent room").gameObject, hero = Make("hero", "Player");
        room.AddComponent<RoomMusique>();
        Steps(1);
        Engine.Touch(hero, room);
        // The silent room has no AudioSource, and its touch must leave the other room's music
        // playing.
        Engine.Touch(hero, silentRoom);
        Assert.True(music.isPlaying);
        Engine.Leave(hero, room);
        Engine.Leave(hero, silentRoom);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void ATriggerPlaysItsSongForThePlayerOrForAnyoneWithEverything()
    {
        SongOnTrigger song = Add<SongOnTrigger>("bell");
        song.gameObject.AddComponent<AudioSource>();
        song.Song = new AudioClip { name = "ding" };
        // The crate is untagged, so while everything is off the bell stays silent.
        Engine.Touch(Make("crate"), song.gameObject);
        Assert.Equal(0, Said("bell plays ding"));
        Engine.Touch(Make("hero", "Player"), song.gameObject);
        Assert.Equal(1, Said("bell plays ding"));
        song.everything = true;
        Engine.Touch(Make("barrel"), song.gameObject);
        Assert.Equal(2, Said("bell plays ding"));
    }

    [Fact]
    public void TheGemCountStartsAtZero()
    {
        Gem gems = Add<Gem>("gems");
        gems.gem = 4;
        Steps(1);
        Assert.Equal(0, gems.gem);
    }

    [Fact]
    public void TheTextShowsTheMessageEveryFrame()
    {
        Msg msg = Add<Msg>("label");
        msg.msgContenair = msg.gameObject.AddComponent<Text>();
        Steps(1);
        // The message is set after the first Step, so the label must copy msg in a later Update
        // and not only at Start.
        msg.msg = "Hello";
        Steps(1);
        Assert.Equal("Hello", msg.msgContenair.text);
    }
}
