/*
 * Tracks a vehicle's hit points: Update adds Hpregen about once per second and caps Hp at Hpmax,
 * ApplyDamage lowers Hp and calls Dead when it reaches zero, and Dead plays a clip, awards score,
 * then destroys the object.
 */
using System;
using UnityEngine;

[Serializable]
public class jeepStatus : MonoBehaviour
{
	public AudioClip[] Hitsound;

	public int Hp;

	public int Hpmax;

	public int Hpregen;

	private float starttime;

	private Vector3 velositydamage;

	private AudioSource audioSource;

	private float timetemp;

	public jeepStatus()
	{
		Hpmax = 100;
	}

	public virtual void Start()
	{
		// A missing cap or a starting Hp above it makes Hp the cap, so Hp 150 with Hpmax 100 gives
		// Hpmax 150.
		if (Hpmax <= 0 || Hpmax < Hp)
		{
			Hpmax = Hp;
		}
		timetemp = Time.time;
		audioSource = (gameObject.AddComponent(typeof(AudioSource)) as AudioSource);
		audioSource.rolloffMode = AudioRolloffMode.Linear;
		starttime = Time.time;
	}

	public virtual void Update()
	{
		if (Time.time > timetemp + 1f)
		{
			Hp += Hpregen;
			timetemp = Time.time;
		}
		if (Hp > Hpmax)
		{
			Hp = Hpmax;
		}
	}

	public virtual void AfterDead()
	{
		if (FindObjectOfType(typeof(GameManager)))
		{
			(FindObjectOfType(typeof(GameManager)) as GameManager).AddScore(120);
		}
	}

	public virtual void ApplyDamage(float damage, Vector3 velosity)
	{
		// Returning here keeps Dead from running twice.
		if (Hp <= 0)
		{
			return;
		}
		Debug.Log("Damage");
		// The result is truncated, so Hp 10 with damage 2.7 gives 7.
		Hp = (int)(Hp - damage);
		velositydamage = velosity;
		if (Hp <= 0)
		{
			Debug.Log("Die");
			Dead();
		}
	}

	public virtual void Dead()
	{
		Debug.Log("Die");
		AudioSource.PlayClipAtPoint(Hitsound[UnityEngine.Random.Range(0, Hitsound.Length)], transform.position);
		AfterDead();
		UnityEngine.Object.Destroy(gameObject);
	}
}
