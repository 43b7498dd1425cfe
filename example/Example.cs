// Plays the engine's part the way a scene would: makes the objects, attaches the scripts, sets
// their fields, runs frames with the stand-in's frame step and sends damage between them.
using System;
using System.Linq;
using UnityEngine;

PlayerPrefs.SetInt("Sound", 1);
AudioClip[] hit = { new AudioClip { name = "hit" } };
GameManager stats = (GameManager)new GameObject("Stats").AddComponent(typeof(GameManager));
Spawner spawner = (Spawner)new GameObject("Spawner").AddComponent(typeof(Spawner));
Status soldier = Unit("Marine_Troop_rifle3", "Enemy", 10);
soldier.gameObject.AddComponent(typeof(Animation));
Status heli = Unit("Heli", "Heli", 50);
Status player = Unit("Player", "Player", 100);
SelfDamageView view = (SelfDamageView)player.gameObject.AddComponent(typeof(SelfDamageView));
view.DamageTexture = new Texture2D { name = "damage" };
jeepStatus jeep = (jeepStatus)new GameObject("Jeep").AddComponent(typeof(jeepStatus));
jeep.Hp = 40;
jeep.Hpregen = 5;
jeep.Hitsound = hit;
GameObject[] units = { soldier.gameObject, heli.gameObject, jeep.gameObject, player.gameObject };

// This first frame runs Start on every script, so the hits below meet units that Start has
// prepared.
Frames(0.5f);
// Hp keeps the truncated difference: 10 − 4.5 = 5.5 leaves 5.
soldier.ApplyDamage(4.5f);
Frames(0.5f);
// 5 − 20 kills the soldier. It plays its death animation and adds 100 points and one soldier
// count. It is still listed at t=2 and gone by t=9.
soldier.ApplyDamage(20f, new Vector3(0, 0, 1));
// The heli dies, adding 500 points for a score of 600, and leaves the scene within a second.
heli.ApplyDamage(60f);
Frames(1f);
Frames(2f);
// This fatal hit adds 120 points and removes the jeep at once.
jeep.ApplyDamage(100f, new Vector3());
// Hp becomes 90, and the view draws its texture in the following frames until ShowTime runs out.
player.ApplyDamage(10f);
Frames(1f);
Frames(4f);

Status Unit(string name, string tag, int hp) {
    GameObject g = new GameObject(name) { tag = tag };
    Status status = (Status)g.AddComponent(typeof(Status));
    status.Hp = hp;
    status.Hitsound = hit;
    return status;
}

void Frames(float seconds) {
    for (float t = 0; t < seconds; t += 0.25f) Engine.Step(0.25f);
    Console.WriteLine($"t={Time.time}s Hp: soldier {soldier.Hp}, heli {heli.Hp}, jeep {jeep.Hp}/{jeep.Hpmax}, player {player.Hp}; score {stats.score}");
    Console.WriteLine($"  killed: soldiers {spawner.soldierCount}, jeeps {spawner.jeepCount}, helis {spawner.heliCount}, tanks {spawner.tankCount}, jets {spawner.jetCount}");
    // Destroyed objects test false and drop out of this list.
    Console.WriteLine("  in the scene: " + string.Join(", ", units.Where(g => g).Select(g => g.name)));
}
