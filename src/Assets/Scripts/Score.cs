/*
 * Keeps the point count and rewrites the UI text each time it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text scoreText;
    private int score;

    public void ResetPoints()
    {
        score = 0;
        scoreText.text = "SCORE:" + 0;
    }

    public void AddPoints()
    { 
        score++;
        scoreText.text = "SCORE:" + score;
    }
}
