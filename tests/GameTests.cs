/*
 * xUnit tests build a fresh Scene, drive it with stub frames and hand-sent collision messages,
 * then check the static counters, the saved keys and object state. Because the scores, coins,
 * saved keys and engine scene are static, the constructor empties the scene, rebuilds it, clears
 * the keys and zeroes the counters before every test. Frames advances in 0.1-second steps, and Hit
 * spawns a collider object tagged with the hazard's name and sends it to the player as a
 * collision.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state: the tests of this one class run one at a time, each from an empty
// scene and cleared keys.
public class GameTests
{
    private readonly Scene scene;

    public GameTests()
    {
        // Clearing first matters because Find returns the first match, and objects left by an
        // earlier test would otherwise answer it.
        Engine.Clear();
        scene = new Scene();
        scene.clearData.ClearPrefs();
        Score.score = 0;
        CoinCollect.coins = 0;
    }

    private static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Engine.Frame(0.1f);
        }
    }

    private void Hit(string tag)
    {
        // The hazard stays in the scene after the hit, named and tagged with the same string.
        GameObject hazard = new GameObject(tag, typeof(Collider2D)) { tag = tag };
        scene.player.SendMessage("OnCollisionEnter2D", new Collision2D(hazard.GetComponent<Collider2D>()));
    }

    [Fact]
    public void CameraFollowsAndScoresOnlyWhileTheLivingPlayerLeads()
    {
        scene.player.transform.position = new Vector3(3, 0, 0);
        Frames(2);
        // Two frames at x 3 still give a score of 1, so a point is expected only when the player
        // passes the farthest x seen, not once per frame.
        Assert.Equal((3f, 3f, 1), (scene.camera.transform.position.x, GenerateLevel.xCurrent, Score.score));
        scene.player.transform.position = new Vector3(1, 0, 0);
        Frames(1);
        // Moving back to x 1 leaves the camera at 3; it is expected never to move left.
        Assert.Equal(3f, scene.camera.transform.position.x);
        Hit("Death");
        scene.player.transform.position = new Vector3(5, 0, 0);
        Frames(1);
        // After a Death hit the camera still follows to x 5, but the score stays at 1.
        Assert.Equal((5f, 1), (scene.camera.transform.position.x, Score.score));
        // A frame with the player destroyed passes only if no script throws while the player is
        // missing.
        Object.Destroy(scene.player);
        Frames(1);
    }

    [Fact]
    public void CoinIsCollectedByThePlayerOnly()
    {
        // The saw's collider is not the player's, so the score, the coin count and the saved
        // "Coins" are all expected to stay at 0.
        scene.coin.SendMessage("OnTriggerEnter2D", scene.saw.GetComponent<Collider2D>());
        Assert.Equal((0, 0, 0), (Score.score, CoinCollect.coins, PlayerPrefs.GetInt("Coins")));
        Assert.NotNull(GameObject.Find("Coin"));
        scene.coin.SendMessage("OnTriggerEnter2D", scene.player.GetComponent<Collider2D>());
        Assert.Equal((100, 1, 1), (Score.score, CoinCollect.coins, PlayerPrefs.GetInt("Coins")));
        Assert.Null(GameObject.Find("Coin"));
        Assert.Equal("Coin", scene.sound.clip.name);
    }

    [Fact]
    public void CoinTotalCreatesTheKeyAndShowsTheSavedTotal()
    {
        Frames(1);
        Assert.True(PlayerPrefs.HasKey("Coins"));
        PlayerPrefs.SetInt("Coins", 7);
        Frames(1);
        Assert.Equal("7", scene.coinTotal.text);
    }

    [Fact]
    public void SawBreaksThePlayerApartAndEndsTheRunOnce()
    {
        Frames(1);
        Hit("Saw");
        Rigidbody2D[] bodies = scene.player.GetComponentsInChildren<Rigidbody2D>();
        Assert.Empty(scene.player.GetComponentsInChildren<HingeJoint2D>());
        Assert.All(bodies, body => Assert.InRange(body.velocity.y, 4, 10));
        Assert.StartsWith("Saw", scene.sound.clip.name);
        // bodies[0] is the player's own body, listed before the parts. A repeat saw hit is
        // expected to launch it again while leaving the freed part's speed unchanged, with game
        // over and the banner count still at one.
        Vector2 part = bodies[1].velocity;
        bodies[0].velocity = new Vector2();
        Hit("Saw");
        Assert.Equal(part, bodies[1].velocity);
        Assert.InRange(bodies[0].velocity.y, 4, 10);
        Assert.Equal((true, 1), (scene.gameOver.activeSelf, scene.ad.bannersAsked));
    }

    [Theory]
    [InlineData("Spikes", 0)]
    [InlineData("Death", 2)]
    public void SpikesAndDeathPinTheBodyOnEveryHitAndEndTheRunOnce(string hazard, int hingesLeft)
    {
        Frames(1);
        Rigidbody2D body = scene.player.GetComponent<Rigidbody2D>();
        HashSet<string> clips = new HashSet<string>();
        // Thirty hits make it near certain that all three random clips play: the chance that one
        // never appears is about 3 × (2/3)^30 ≈ 0.000016.
        for (int hit = 0; hit < 30; hit++)
        {
            // The speed is reset before each hit, so the final check proves every hit stops the
            // body, not just the first; the Vector3 converts to Vector2.
            body.velocity = new Vector3(1, 1, 0);
            Hit(hazard);
            clips.Add(scene.sound.clip.name);
        }
        // Spikes are expected to remove both hinges, while Death leaves both in place.
        Assert.Equal(hingesLeft, scene.player.GetComponentsInChildren<HingeJoint2D>().Length);
        Assert.Equal((true, true, new Vector2()), (body.isKinematic, body.freezeRotation, body.velocity));
        Assert.Equal(new[] { "Spikes 1", "Spikes 2", "Spikes 3" }, clips.Order());
        Assert.True(scene.gameOver.activeSelf);
    }

    [Fact]
    public void GameOverShowsThePanelWithOrWithoutAnAdController()
    {
        // With the controller gone, the panel must still show, so the banner request cannot be the
        // step that reveals it.
        Object.Destroy(scene.adController);
        scene.overlay.GetComponent<DeathCheck>().GameOver();
        Assert.True(scene.gameOver.activeSelf);
    }

    [Fact]
    public void CharacterSelectFollowsUnlockedAndTheStoredChoice()
    {
        // 204 / 255 = 0.8, the grey that marks the chosen character; the others are white.
        Color grey = new Color32(204, 204, 204, 255), white = new Color32(255, 255, 255, 255);
        Color[] Backgrounds() => scene.backgrounds.Select(image => image.color).ToArray();
        Frames(1);
        Assert.Equal((1, "1", true, true), (PlayerPrefs.GetInt("Character"), PlayerPrefs.GetString("Unlocked"), scene.select.priceTwo.activeSelf, scene.select.priceThree.activeSelf));
        Assert.Equal(new[] { grey, white, white }, Backgrounds());
        PlayerPrefs.SetString("Unlocked", "12");
        PlayerPrefs.SetInt("Character", 2);
        Frames(1);
        Assert.Equal((false, true), (scene.select.priceTwo.activeSelf, scene.select.priceThree.activeSelf));
        Assert.Equal(new[] { white, grey, white }, Backgrounds());
        PlayerPrefs.SetInt("Character", 3);
        Frames(1);
        // Character 3 is not in "12", so the highlight is expected to stay on character 2.
        Assert.Equal(new[] { white, grey, white }, Backgrounds());
        PlayerPrefs.SetInt("Character", 4);
        Frames(1);
        // A character outside 1 to 3 is expected to fall back to 1 on the next frame.
        Assert.Equal(1, PlayerPrefs.GetInt("Character"));
    }

    [Fact]
    public void ClearDataDeletesTheKeysAndTheNextFrameBringsTheDefaultsBack()
    {
        string[] keys = { "High Score", "Character", "Coins", "Unlocked" };
        foreach (string key in keys)
        {
            PlayerPrefs.SetInt(key, 2);
        }
        scene.clearData.ClearPrefs();
        // Passes only if HasKey is false for each of the four keys.
        Assert.DoesNotContain(keys, PlayerPrefs.HasKey);
        Frames(1);
        Assert.Equal((1, "1", "0"), (PlayerPrefs.GetInt("Character"), PlayerPrefs.GetString("Unlocked"), scene.coinTotal.text));
    }

    [Fact]
    public void CloudsSpawnAsChildrenInTheirRanges()
    {
        Frames(30);
        Transform[] clouds = scene.clouds.transform.Cast<Transform>().ToArray();
        // Thirty frames are 3 seconds, which should spawn between 3 and 12 clouds.
        Assert.InRange(clouds.Length, 3, 12);
        Assert.All(clouds, cloud =>
        {
            Assert.InRange(cloud.localScale.x, 0.25f, 1f);
            // Heights are expected to be whole numbers from half of the stub's 600-pixel screen up
            // to just below its top.
            Assert.InRange(cloud.position.y, 300, 599);
            Assert.Equal(0f, cloud.position.y % 1);
        });
    }

    [Fact]
    public void BlinkingFlattensEachChildAndReturnsItToItsOwnScale()
    {
        scene.eye.transform.localScale = new Vector3(2, 2, 1);
        Frames(25);
        // By 25 frames (2.5 s) the eye is flattened to a tenth of its own y scale of 2; five
        // frames later it is back at 2.
        Assert.Equal(0.2f, scene.eye.transform.localScale.y, 3);
        Frames(5);
        Assert.Equal(2f, scene.eye.transform.localScale.y, 3);
    }

    [Fact]
    public void CullingDestroysWhatTouchesIt()
    {
        GameObject rock = new GameObject("Rock", typeof(Collider2D));
        scene.culling.SendMessage("OnTriggerEnter2D", rock.GetComponent<Collider2D>());
        // One object arrives as a trigger and the other as a collision, to show that both messages
        // destroy what touched the culling object.
        scene.culling.SendMessage("OnCollisionEnter2D", new Collision2D(scene.saw.GetComponent<Collider2D>()));
        Assert.Null(GameObject.Find("Rock"));
        Assert.Null(GameObject.Find("Saw"));
    }
}
