/*
 * Tracks hit points for a Unity object and, on the hit that takes them to zero or below, runs a
 * death routine chosen by the object's tag. Each death routine plays a random hit sound if the
 * "Sound" preference is 1, and retags the object. It sends a score and a kill count by SendMessage
 * to the objects named "Stats" and "Spawner", then starts a coroutine that destroys the object
 * after a delay. Start sets the Hpmax bound and adds an AudioSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Status : MonoBehaviour {
    public AudioClip[] Hitsound;
    public int Hp;
    public int Hpmax = 100;
    public int Hpregen;
    private float starttime;
    private Vector3 velositydamage;
    private AudioSource audioSource;
    private float timetemp;
    private int heliCount;
    private int jetCount;
    private int jeepCount;
    private int tankCount;
    private int soldierCount;
    public virtual void Start() {
        // Raises Hpmax to Hp when it is zero, negative or below Hp. For example, Hp 150 and Hpmax
        // 100 give Hpmax 150, while Hp 80 and Hpmax 100 leave Hpmax unchanged.
        if (Hpmax <= 0 || Hpmax < Hp) Hpmax = Hp;
        timetemp = Time.time;
        // Adds a fresh AudioSource with linear distance rolloff to the object each time Start
        // runs.
        audioSource = (AudioSource)this.gameObject.AddComponent(typeof(AudioSource));
        audioSource.rolloffMode = AudioRolloffMode.Linear;
        starttime = Time.time;
    }
    public virtual void Update() {
    }
    public virtual void ApplyDamage(float damage) {
        // Once Hp is at or below zero, later hits return here, so the death routine does not fire
        // again.
        if (Hp <= 0) return;
        if (this.GetComponent(typeof(SelfDamageView))) ((SelfDamageView)this.GetComponent(typeof(SelfDamageView))).Damage();
        // The int cast truncates toward zero. For example, Hp 100 minus 12.7 damage gives 87.3,
        // stored as 87.
        Hp = (int)(Hp - damage);
        if (Hp <= 0) {
            // Only these five tags lead to a death routine. An object with any other tag keeps Hp
            // at or below zero but is neither scored nor destroyed.
            if (this.gameObject.tag == "Enemy") soldierDead();
            if (this.gameObject.tag == "Jeep") jeepDead();
            if (this.gameObject.tag == "Heli") heliDead();
            if (this.gameObject.tag == "Tank") tankDead();
            if (this.gameObject.tag == "Jet") jetDead();
        }
    }
    /// <summary>
    /// Works the same as the one-argument overload but also stores the hit velocity in
    /// velositydamage.
    /// </summary>
    public virtual void ApplyDamage(float damage, Vector3 velosity) {
        if (Hp <= 0) return;
        if (this.GetComponent(typeof(SelfDamageView))) ((SelfDamageView)this.GetComponent(typeof(SelfDamageView))).Damage();
        Hp = (int)(Hp - damage);
        velositydamage = velosity;
        if (Hp <= 0) {
            if (this.gameObject.tag == "Enemy") soldierDead();
            if (this.gameObject.tag == "Jeep") jeepDead();
            if (this.gameObject.tag == "Heli") heliDead();
            if (this.gameObject.tag == "Tank") tankDead();
            if (this.gameObject.tag == "Jet") jetDead();
        }
    }
    public virtual void soldierDead() {
        // The int overload of Random.Range excludes its upper bound, so the index falls in 0 to
        // Length minus 1.
        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], this.transform.position);
        // Picks the death animation by exact object name, accepting the "(Clone)" suffix Unity
        // appends to instantiated copies. A name that matches none of these plays no animation.
        if (this.gameObject.name == "Marine_Troop_rifle" || this.gameObject.name == "Marine_Troop_rifle(Clone)") animation.Play("Daying_lying");
        if (this.gameObject.name == "Marine_Troop_rifle1" || this.gameObject.name == "Marine_Troop_rifle1(Clone)") animation.Play("Daying_lying");
        if (this.gameObject.name == "Marine_Troop_rifle2" || this.gameObject.name == "Marine_Troop_rifle2(Clone)") animation.Play("Daying_lying");
        if (this.gameObject.name == "Marine_Troop_rifle3" || this.gameObject.name == "Marine_Troop_rifle3(Clone)") animation.Play("Daying_on_belt");
        if (this.gameObject.name == "Marine_Troop_rifle4" || this.gameObject.name == "Marine_Troop_rifle4(Clone)") animation.Play("Daying_on_back");
        if (this.gameObject.name == "Marine_Troop_rifle5" || this.gameObject.name == "Marine_Troop_rifle5(Clone)") animation.Play("Daying_on_belt");
        if (this.gameObject.name == "Marine_Troop_rifle6" || this.gameObject.name == "Marine_Troop_rifle6(Clone)") animation.Play("Daying_on_back");
        if (this.gameObject.name == "Marine_Troop_rifle7" || this.gameObject.name == "Marine_Troop_rifle7(Clone)") animation.Play("Daying_on_belt");
        if (this.gameObject.name == "Marine_Troop_rifle8" || this.gameObject.name == "Marine_Troop_rifle8(Clone)") animation.Play("Daying_on_back");
        if (this.gameObject.name == "Marine_Troop_RocketGun2" || this.gameObject.name == "Marine_Troop_RocketGun2(Clone)") animation.Play("MRG_Die_knocked_backward");
        if (this.gameObject.name == "Marine_Troop_RocketGun1" || this.gameObject.name == "Marine_Troop_RocketGun1(Clone)") animation.Play("MRG_Die_knocked_backward");
        if (this.gameObject.name == "Marine_Troop_RocketGun" || this.gameObject.name == "Marine_Troop_RocketGun(Clone)") animation.Play("MRG_Die_knocked_backward");
        if (this.gameObject.name == "Marine_Troop_gun2" || this.gameObject.name == "Marine_Troop_gun2(Clone)") animation.Play("MG_Die_belly");
        if (this.gameObject.name == "Marine_Troop_gun" || this.gameObject.name == "Marine_Troop_gun(Clone)") animation.Play("MG_Die_belly");
        if (this.gameObject.name == "Marine_Troop_gun1" || this.gameObject.name == "Marine_Troop_gun1(Clone)") animation.Play("MG_Die_belly");
        // Once the tag is no longer "Enemy", a repeated death routine cannot match it by tag.
        this.gameObject.tag = "Dead";
        // Score awarded per kill rises with the target type: soldier 100, jeep 250, heli 500, tank
        // 750, jet 1000.
        GameObject.Find("Stats").SendMessage("CalculateScore", 100);
        GameObject.Find("Spawner").SendMessage("Calculate_Dead", 1);
        // Soldiers wait five seconds before removal, while the vehicle routines below wait one.
        StartCoroutine(waitAndDestroy(5));
    }
    public virtual void jeepDead() {
        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], this.transform.position);
        // Each vehicle type gets its own dead tag and reports to its own Spawner counter message.
        this.gameObject.tag = "JeepDead";
        GameObject.Find("Stats").SendMessage("CalculateScore", 250);
        GameObject.Find("Spawner").SendMessage("Calculate_destroyedJeep", 1);
        StartCoroutine(waitAndDestroy(1));
    }
    public virtual void heliDead() {
        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], this.transform.position);
        this.gameObject.tag = "HeliDead";
        GameObject.Find("Spawner").SendMessage("Heli_Count", 1);
        GameObject.Find("Stats").SendMessage("CalculateScore", 500);
        StartCoroutine(waitAndDestroy(1));
    }
    public virtual void tankDead() {
        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], this.transform.position);
        this.gameObject.tag = "TankDead";
        GameObject.Find("Stats").SendMessage("CalculateScore", 750);
        GameObject.Find("Spawner").SendMessage("Tank_Count", 1);
        StartCoroutine(waitAndDestroy(1));
    }
    public virtual void jetDead() {
        if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], this.transform.position);
        this.gameObject.tag = "JetDead";
        GameObject.Find("Spawner").SendMessage("Jet_Count", 1);
        GameObject.Find("Stats").SendMessage("CalculateScore", 1000);
        StartCoroutine(waitAndDestroy(1));
    }
    /// <summary>
    /// Runs as a coroutine on this component: it yields a WaitForSeconds for the given delay, then
    /// destroys the whole GameObject, this script included.
    /// </summary>
    public virtual IEnumerator waitAndDestroy(float delay) {
        yield return new WaitForSeconds(delay);
        UnityEngine.Object.Destroy(this.gameObject);
    }
    public virtual void Main() {
    }
}
