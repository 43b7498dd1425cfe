using System;
using UnityEngine;

[Serializable]
public class SelfDamageView : MonoBehaviour {
    public Texture2D DamageTexture;
    // How long, in seconds, the picture stays over the screen after a hit.
    public float ShowTime = 0.5f;
    private float hideTime;
    public virtual void Damage() {
        hideTime = Time.time + ShowTime;
    }
    public virtual void OnGUI() {
        if (Time.time < hideTime) GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), DamageTexture);
    }
}
