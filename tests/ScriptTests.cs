/*
 * Checks the project's scripts against the engine in stubs. Each test builds units carrying Status
 * or jeepStatus and takes one step so Start runs. It then applies damage and asserts on Hp, tags,
 * score, kill counts, scene membership and the console lines that sound and drawing print. The
 * constructor clears the static scene left by earlier tests and makes fresh Stats and Spawner
 * objects.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the stand-in's static scene and clock.
public class ScriptTests {
    private GameManager stats;
    private Spawner spawner;
    private StringWriter console = new StringWriter();
    private AudioClip[] hit = { new AudioClip { name = "hit" } };

    public ScriptTests() {
        while (UnityEngine.Object.FindObjectOfType(typeof(GameObject)) is GameObject g) UnityEngine.Object.Destroy(g);
        stats = (GameManager)new GameObject("Stats").AddComponent(typeof(GameManager));
        spawner = (Spawner)new GameObject("Spawner").AddComponent(typeof(Spawner));
        PlayerPrefs.SetInt("Sound", 1);
        // Printed sound and draw lines land in this writer, so assertions can read or clear them.
        Console.SetOut(console);
    }

    private Status Unit(string name, string tag, int hp) {
        Status unit = (Status)new GameObject(name) { tag = tag }.AddComponent(typeof(Status));
        unit.Hp = hp;
        unit.Hitsound = hit;
        return unit;
    }

    private jeepStatus Jeep(int hp) {
        jeepStatus jeep = (jeepStatus)new GameObject("Jeep").AddComponent(typeof(jeepStatus));
        jeep.Hp = hp;
        jeep.Hitsound = hit;
        return jeep;
    }

    [Fact]
    public void StartRaisesHpmaxAndAddsLinearAudioSource() {
        Status status = Unit("Unit", "Untagged", 150);
        jeepStatus jeep = Jeep(80);
        // Zeroing Hpmax lets the assertion show that Start sets it from Hp, which is 80 here.
        jeep.Hpmax = 0;
        Engine.Step(0.5f);
        Assert.Equal(150, status.Hpmax);
        Assert.Equal(80, jeep.Hpmax);
        Assert.Equal(AudioRolloffMode.Linear, ((AudioSource)status.GetComponent(typeof(AudioSource))).rolloffMode);
        Assert.Equal(AudioRolloffMode.Linear, ((AudioSource)jeep.GetComponent(typeof(AudioSource))).rolloffMode);
    }

    [Fact]
    public void HitTruncatesDamageAndShowsTheViewForItsTime() {
        Status status = Unit("Player", "Player", 100);
        SelfDamageView view = (SelfDamageView)status.gameObject.AddComponent(typeof(SelfDamageView));
        view.DamageTexture = new Texture2D { name = "blood" };
        Engine.Step(0.5f);
        status.ApplyDamage(2.7f);
        // Hp keeps the truncated difference: 100 − 2.7 = 97.3 gives 97, then 97 − 2.7 = 94.3 gives
        // 94.
        Assert.Equal(97, status.Hp);
        status.ApplyDamage(2.7f, new Vector3(0, 0, 1));
        Assert.Equal(94, status.Hp);
        Engine.Step(0.25f);
        // The hit set the hide time 0.5 s ahead and only 0.25 s has passed, so OnGUI draws over
        // the full 1280×720 screen.
        Assert.Contains("Draw blood at 0,0 size 1280x720", console.ToString());
        Engine.Step(0.5f);
        console.GetStringBuilder().Clear();
        Engine.Step(0.25f);
        // By now 1 s has passed since the hit, past ShowTime, so nothing is drawn.
        Assert.Equal("", console.ToString());
    }

    [Fact]
    public void JeepRegeneratesEachSecondUpToHpmax() {
        jeepStatus jeep = Jeep(50);
        // Start keeps this Hpmax, since a lower one would stop Hp short of the 60 asserted below.
        jeep.Hpmax = 60;
        jeep.Hpregen = 10;
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        // Nothing is regenerated within the first second after Start.
        Assert.Equal(50, jeep.Hp);
        Engine.Step(0.5f);
        Engine.Step(0.5f);
        Assert.Equal(60, jeep.Hp);
        Engine.Step(1.5f);
        // Regeneration stops at the Hpmax cap, even though another second has passed.
        Assert.Equal(60, jeep.Hp);
    }

    [Fact]
    public void FatalHitOnJeepPlaysSoundRemovesItAndScores120() {
        jeepStatus jeep = Jeep(10);
        Engine.Step(0.5f);
        // 10 − 10.5 is fatal: the hit sound plays, 120 points are added and the jeep leaves the
        // scene with no step in between.
        jeep.ApplyDamage(10.5f, new Vector3());
        Assert.Contains("Sound hit", console.ToString());
        Assert.Null(GameObject.Find("Jeep"));
        Assert.Equal(120, stats.score);
        console.GetStringBuilder().Clear();
        jeep.ApplyDamage(10f, new Vector3());
        Assert.Equal(120, stats.score);
        // A hit on a destroyed jeep adds no score and prints nothing.
        Assert.Equal("", console.ToString());
    }

    [Fact]
    public void SoldierDiesWithAnimationScoreCountAndLateRemoval() {
        Status soldier = Unit("Marine_Troop_rifle3", "Enemy", 10);
        soldier.gameObject.AddComponent(typeof(Animation));
        Engine.Step(0.5f);
        soldier.ApplyDamage(9.4f);
        Assert.Equal("Daying_on_belt", soldier.animation.playing);
        Assert.Equal("Dead", soldier.gameObject.tag);
        Assert.Contains("Sound hit", console.ToString());
        Assert.Equal(100, stats.score);
        Assert.Equal(1, spawner.soldierCount);
        // The corpse stays in the scene one second after death but is gone four seconds later.
        Engine.Step(1);
        Assert.NotNull(GameObject.Find("Marine_Troop_rifle3"));
        Engine.Step(4);
        Assert.Null(GameObject.Find("Marine_Troop_rifle3"));
        soldier.ApplyDamage(9.4f);
        Assert.Equal(100, stats.score);
        // A hit after removal changes neither the score nor the count.
        Assert.Equal(1, spawner.soldierCount);
    }

    [Theory]
    [InlineData("Jeep", 250, 0)]
    [InlineData("Heli", 500, 1)]
    [InlineData("Tank", 750, 2)]
    [InlineData("Jet", 1000, 3)]
    public void VehicleDiesWithItsScoreCountAndRemoval(string tag, int points, int counted) {
        Status vehicle = Unit(tag, tag, 30);
        Engine.Step(0.5f);
        vehicle.ApplyDamage(40f, new Vector3());
        Assert.Equal(tag + "Dead", vehicle.gameObject.tag);
        Assert.Equal(points, stats.score);
        // The expected counts use the order of the array below, with a 1 at the given index: Tank
        // puts it at index 2, which is tankCount.
        int[] counts = new int[5];
        counts[counted] = 1;
        Assert.Equal(counts, new[] { spawner.jeepCount, spawner.heliCount, spawner.tankCount, spawner.jetCount, spawner.soldierCount });
        Engine.Step(1);
        Assert.Null(GameObject.Find(tag));
    }

    [Fact]
    public void UnitWithAnotherTagDiesSilently() {
        Status unit = Unit("Crate", "Untagged", 10);
        Engine.Step(0.5f);
        unit.ApplyDamage(20f);
        unit.ApplyDamage(20f);
        Engine.Step(10);
        // After the first hit Hp is 10 − 20 = −10, and the second hit leaves it there.
        Assert.Equal(-10, unit.Hp);
        Assert.Equal(0, stats.score);
        Assert.Equal(0, spawner.soldierCount + spawner.jeepCount + spawner.heliCount + spawner.tankCount + spawner.jetCount);
        Assert.NotNull(GameObject.Find("Crate"));
        // The empty console shows that a unit with any other tag plays no sound either.
        Assert.Equal("", console.ToString());
    }
}
