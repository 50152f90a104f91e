/*
 * Builds the game's scene once and drives it in 0.25 s frames, printing what changes after each
 * scripted input. The steps cover quiet then loud music, turning and firing the cannon, hits on
 * the player, the sun, mover and tyre, pausing the music, and a drop leaving the screen. Every
 * step shares the one scene and the engine's static state, so later steps act on objects that
 * earlier steps spawned, moved or freed.
 */
using UnityEngine;

// One short scripted session on made-up music, a line a step.
var s = new Scene();
Frames(1);
// The first frame runs every script's Awake and Start before their updates, so the score text and
// the face already hold their starting values here.
Console.WriteLine($"Quiet music: bands {Bands()}; score text '{s.scoreText.text}'; face {s.face.sprite.name}");
// Loud bins 2 to 12; bin 13, the last of band 2, stays silent.
for (int i = 2; i < 13; i++) s.music.spectrum[i] = 0.2f;
// There are two loud frames, and the launcher test expects one drop per loud frame from each
// launcher, so two of each.
Frames(2);
Console.WriteLine($"A beat of two frames: bands {Bands()}");
Console.WriteLine($"Bombs dropped at {Where("Bomb(Clone)")}, raindrops at {Where("Rain(Clone)")}, between x -8 and 8");
Console.WriteLine($"Sun with {Active("Spawner").Length} rays; ray height {Active("Spawner")[0].transform.localScale.y}");
// Clearing every bin makes the music quiet for the rest of the session.
Array.Clear(s.music.spectrum);

// The axis is held for exactly one frame. At the cannon's speed of 40 and 0.25 s, that turns it 10
// degrees clockwise, so eulerAngles reads 350.
Input.axes["Horizontal"] = 1;
Frames(1);
Input.axes["Horizontal"] = 0;
Frames(1);
// A key added here counts as down only during the next frame, because Engine.Frame clears the set
// at its end.
Input.keysDown.Add(KeyCode.Space);
Frames(1);
var bullet = Active("Bullet(Clone)")[0];
// The muzzle is parented one unit above the cannon's pivot, so it swings with the cannon. Turned
// by −10 degrees, it sits at (0.17, −4.02), which is where the bullet starts.
Console.WriteLine($"Cannon turned right to {s.cannon.transform.eulerAngles.z} degrees; fired a bullet at {bullet.transform.position}");
Frames(1);
Console.WriteLine($"The bullet flew to {bullet.transform.position}");
var bomb = Active("Bomb(Clone)")[0];
// Collide delivers the contact to both objects at once, outside any frame.
Engine.Collide(bullet, bomb);
Console.WriteLine($"The bullet met a bomb: bullet active {bullet.activeInHierarchy}, bomb active {bomb.activeInHierarchy}");

foreach (var (name, what) in new[] { ("Rain(Clone)", "A raindrop"), ("Bomb(Clone)", "A bomb") })
{
    // This takes the first active raindrop or bomb, so one must still be on screen from the beat.
    Engine.Collide(Active(name)[0], s.player);
    Frames(1);
    Console.WriteLine($"{what} reached the player: score text '{s.scoreText.text}'; face {s.face.sprite.name}");
    // Together with the frame above, this makes six frames, after which the face test expects the
    // face back to neutral.
    Frames(5);
    Console.WriteLine($"After {s.emotions.emotiontimer} s: face {s.face.sprite.name}");
}

Console.WriteLine($"Sun turned to {s.sun.transform.eulerAngles.z:0.0} degrees; ray height in quiet music {Active("Spawner")[0].transform.localScale.y}");
Console.WriteLine($"Mover at x {s.mover.transform.position.x}, tyre at {s.tyre.transform.eulerAngles.z} degrees");
Engine.Collide(s.mover.gameObject, s.tyre.gameObject);
Frames(1);
Console.WriteLine($"After they collide and a step: mover at x {s.mover.transform.position.x}, tyre at {s.tyre.transform.eulerAngles.z} degrees");

// By the weighting that the music test checks, bins 0 and 1 give band 0 (0.3·1 + 0.3·2) / 2 · 10 =
// 4.5 while the music plays.
s.music.spectrum[0] = s.music.spectrum[1] = 0.3f;
foreach (var what in new[] { "Escape", "Escape again" })
{
    // Escape is added again on each pass because the key set is cleared every frame. The two
    // frames let the pause or resume land on the frame after the press.
    Input.keysDown.Add(KeyCode.Escape);
    Frames(2);
    Console.WriteLine($"{what}: music playing {s.music.isPlaying}; bands {Bands()}");
}

var drop = Active("Rain(Clone)")[0];
// BecameInvisible only sends the message; whether the drop goes inactive is up to its scripts.
Engine.BecameInvisible(drop);
Console.WriteLine($"A raindrop left the screen: active {drop.activeInHierarchy}");

void Frames(int count) { for (int i = 0; i < count; i++) Engine.Frame(0.25f); }
string Bands() => string.Join(" ", bassdetector._freqBand.Select(b => b.ToString("0.##")));
// This matches by prefix, so "Bomb(Clone)" finds every pooled bomb. Inactive objects, such as
// freed pool members, are left out.
GameObject[] Active(string name) => Engine.scene.Where(g => g.activeInHierarchy && g.name.StartsWith(name)).ToArray();
string Where(string name) => string.Join(" ", Active(name).Select(g => g.transform.position));
