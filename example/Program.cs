// The start: plays the engine's part. It builds the scene, runs frames while the player runs right,
// sends the collisions that physics would and prints what the scripts did for each job.
using System;
using System.Linq;
using UnityEngine;

// Each new object joins the engine's scene as it is built, so building the Scene is all that puts
// the game's objects in play; no separate load step is needed.
Scene scene = new Scene();
// Starts at 1, the eye's untouched y scale. Each frame keeps the smallest y scale seen, so the
// last report can show how far the blink squashed the eye.
float lowest = 1;
for (int frame = 1; frame <= 40; frame++)
{
    // The player moves 0.5 to the right per frame, so it reaches x 20 after 40 frames. The
    // position is set before each frame, so that frame's scripts already see it.
    scene.player.transform.position = new Vector3(frame * 0.5f, 0, 0);
    Engine.Frame(0.1f);
    lowest = Math.Min(lowest, scene.eye.transform.localScale.y);
}
Console.WriteLine($"1 camera x {scene.camera.transform.position.x}, xCurrent {GenerateLevel.xCurrent}, score {Score.score}");
// Nothing simulates physics here, so the touch is delivered by hand as a message carrying the
// player's collider, the call physics would make on the coin's scripts.
scene.coin.SendMessage("OnTriggerEnter2D", scene.player.GetComponent<Collider2D>());
Console.WriteLine($"2 coin: score {Score.score}, coins {CoinCollect.coins}, coin gone {GameObject.Find("Coin") == null}");
// A frame runs before the coin total is read; the tests likewise read that text only after a
// frame.
Engine.Frame(0.1f);
Console.WriteLine($"3 coin total shows {scene.coinTotal.text}");
// The collision wraps the saw's collider, so its gameObject is the object tagged "Saw" rather than
// the player.
scene.player.SendMessage("OnCollisionEnter2D", new Collision2D(scene.saw.GetComponent<Collider2D>()));
Console.WriteLine($"4 saw: alive {scene.player.GetComponent<DestroyPlayer>().GetAlive()}, hinges {scene.player.GetComponentsInChildren<HingeJoint2D>().Length}, " +
    $"speeds up {string.Join(" ", scene.player.GetComponentsInChildren<Rigidbody2D>().Select(body => body.velocity.y))}");
Console.WriteLine($"5 game over shown {scene.gameOver.activeSelf}, banners asked {scene.ad.bannersAsked}");
Console.WriteLine($"6 character {PlayerPrefs.GetInt("Character")}, price tags shown {scene.select.priceTwo.activeSelf} {scene.select.priceThree.activeSelf}, " +
    $"backgrounds {string.Join(" ", scene.backgrounds.Select(image => image.color.r * 255))}");
scene.clearData.ClearPrefs();
// Write leaves the line open, so the value after one more frame lands on the same line and shows
// whether clearing brought the default back.
Console.Write($"7 clear data: Character kept {PlayerPrefs.HasKey("Character")}");
Engine.Frame(0.1f);
Console.WriteLine($", next frame {PlayerPrefs.GetInt("Character")}");
Transform[] clouds = scene.clouds.transform.Cast<Transform>().ToArray();
Console.WriteLine($"8 clouds: {clouds.Length}, first at y {clouds[0].position.y} scaled {clouds[0].localScale.x}");
Console.WriteLine($"9 blinking: y scale down to {lowest}");
// The culling object is sent the saw's collider, not the player's, to show that it removes
// whatever touches it.
scene.culling.SendMessage("OnTriggerEnter2D", scene.saw.GetComponent<Collider2D>());
Console.WriteLine($"10 culling: saw gone {GameObject.Find("Saw") == null}");
Console.WriteLine($"11 sound: last clip {scene.sound.clip.name}");
