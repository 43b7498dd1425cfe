using System;
using UnityEngine;

[Serializable]
public class Spawner : MonoBehaviour {
    // How many of each kind were killed, counted from the messages that Status sends.
    public int soldierCount;
    public int jeepCount;
    public int heliCount;
    public int tankCount;
    public int jetCount;
    public virtual void Calculate_Dead(int count) {
        soldierCount += count;
    }
    public virtual void Calculate_destroyedJeep(int count) {
        jeepCount += count;
    }
    public virtual void Heli_Count(int count) {
        heliCount += count;
    }
    public virtual void Tank_Count(int count) {
        tankCount += count;
    }
    public virtual void Jet_Count(int count) {
        jetCount += count;
    }
}
