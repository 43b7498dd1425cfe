using System;
using UnityEngine;

[Serializable]
public class GameManager : MonoBehaviour {
    public int score;
    public virtual void AddScore(int points) {
        score += points;
    }
    // Status sends the points of each kill to the object named Stats, which carries this.
    public virtual void CalculateScore(int points) {
        AddScore(points);
    }
}
