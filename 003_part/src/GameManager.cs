/*
 * Forwards scored points to GoalController, then ends the game through it after a two-second
 * coroutine delay.
 */
using System.Collections;
using System.Collections.Generic;
using Goals;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public void IncrementBallCounter(int pointsToAdd)
    {
        GoalController.AddPoints(pointsToAdd);
        // Each call starts its own delayed end routine, so every increment leads to an end-game
        // call.
        EndGame();
    }

    public void EndGame()
    {
        StartCoroutine(EndGameRoutine());
    }

    private IEnumerator EndGameRoutine()
    {
        yield return new WaitForSeconds(2f);
        GoalController.EndGame();
    }
}
