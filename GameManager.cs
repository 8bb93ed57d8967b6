using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    public static GameManager Instance;                         // A static reference to the GameManager instance, allowing global access.

    [Header("Links")]
    public CaterpillarHead headSegment;                         // Reference to the head segment of the caterpillar.
    public CaterpillarSegment segmentPrefab;                    // Prefab for adding new segments to the caterpillar.
    public List<CaterpillarSegment> segments;                   // List of segments in the caterpillar's body.

    [Header("Caterpillar Settings")]
    public float segmentDistance;                               // Distance between caterpillar segments.

    [Header("Food Settings")]
    public List<Food> foodPrefabs;                              // List of food prefabs to spawn in the game.

    [Header("Timer Settings")]
    public float gameTimer;                                     // Timer tracking the elapsed game time.

    [Header("UI")]
    public TextMeshProUGUI text_Score;                          // UI text element displaying the player's score.
    public TextMeshProUGUI text_Time;                           // UI text element displaying the game timer.
    public TextMeshProUGUI text_GameOver;                       // UI text element displaying the end-game game over.
    public Image image_HealthFill;                              // UI image representing the head segments' health bar life;

    private void Awake()
    {
        Instance = this; // Set the global instance to this instance of GameManager.
    }

    #region Map

    public void ReloadMap()
    {
        Map map = Instantiate(Resources.Load<Map>("Map/Map"));  // Instantiate the new map.

        // Distribute food pieces across the map's calculated positions.
        Vector3[] foodPositions = map.GetMapPositions();
        for (int f = 0; f < foodPositions.Length; f++)
        {
            // Randomly instantiate a food prefab at each food position.
            Instantiate(foodPrefabs[Random.Range(0, foodPrefabs.Count)], foodPositions[f], Quaternion.identity);
        }

        StartCoroutine(GameTimer()); // Start the game timer.
        StartCoroutine(SegmentsProximity()); // Start checking segment proximities.
    }

    #endregion
    #region GameLoop

    private IEnumerator GameTimer()
    {
        // Continuously increment the game timer until it exceeds the total allowed game time (accounting for level progression).
        while (gameTimer < Settings.Instance.TotalTime + (FindObjectOfType<WorldManager>().currentScene * (Settings.Instance.TotalTime / 3)))
        {
            gameTimer += 1;                 // Incrementa el temporizador
            UpdateUI();                     // Update the display with the new score.
            yield return new WaitForSeconds(1); // Wait for one second before the next update.
        }

        // Reaching the time limit is treated as a loss, so EndGame receives true and stops every
        // coroutine on this object, including the proximity loop.
        EndGame(true); // End the game with a 'lost' condition.
    }


    #endregion
    #region Segments

    /// <summary>
    /// Runs every 0.2 seconds for as long as this object lives. Each pass starts a fresh coroutine
    /// instead of looping, so the only thing that stops it is StopAllCoroutines.
    /// </summary>
    private IEnumerator SegmentsProximity()
    {
        yield return new WaitForSeconds(.2f);
        for (int i = 0; i < segments.Count; i++)
        {
            // Check if the segment is starion
            CaterpillarDistanceActivation d = segments[i].GetComponent<CaterpillarDistanceActivation>();
            if (d)
            {
                d.DistanceChecker();
            }
                
        }

        // The new instance is started before this one finishes, so there is only ever one chain of
        // checks running at a time.
        StartCoroutine(SegmentsProximity());
    }

    // Handle the logic for when a segment eats another segment.
    public void AteSegment(CaterpillarSegment segment)
    {
        // If the segment is not in the list, IndexOf returns -1, and both the loop and RemoveRange
        // would then receive a negative index.
        int index = segments.IndexOf(segment);              // Find the index of the eaten segment.
        // Destroy is deferred until the end of the frame, so the list entries remain valid for
        // RemoveRange below.
        for (int i = index; i < segments.Count; i++)
        {
            Destroy(segments[i].gameObject);                // Destroys all following segments.
        }
        segments.RemoveRange(index, segments.Count - index); // Remove segments from the list.
        UpdateUI();                                         // Update the display with the new score.
    }

    public void AteFood(Food food)
    {
        Destroy(food.gameObject);
        UpdateUI();
    }

    public void AddSegment()
    {
        // Instantiate a new segment at the tail's hand point and add it to the caterpillar.
        CaterpillarSegment newSegment = Instantiate(segmentPrefab, segments[segments.Count - 1].handTransform.position, segments[segments.Count - 1].transform.rotation);
        // The new segment follows the current tail. The list must therefore be non-empty, because
        // an empty list makes index Count - 1 equal to -1.
        newSegment.leader = segments[segments.Count - 1].transform;
        newSegment.GetComponent<CaterpillarMovement>().handTransform = segments[segments.Count - 1].handTransform;

        // Store the segment reference.
        segments.Add(newSegment);
    }


    #endregion

    #region Points

    // Retrieve the current score as the number of segments plus one (to account for the head segment).
    public int GetScore()
    {
        // An empty segment list still scores 1, which is the head alone.
        return segments.Count + 1;
    }


    // Update the score and time displays with the current values.
    public void UpdateUI()
    {
        text_Score.text = "CURRENT BUGS: " + GetScore().ToString();

        // Calculate remaining time in minutes and seconds for display.
        int remainingTime = (int)(Settings.Instance.TotalTime + (FindObjectOfType<WorldManager>().currentScene * (Settings.Instance.TotalTime / 3))) - (int)gameTimer;
        int minutes = remainingTime / 60;
        int seconds = remainingTime % 60;
        text_Time.text = "TIME: " + minutes + ":" + seconds;

        // Update the head health bar 
        image_HealthFill.fillAmount = headSegment.GetComponent<CaterpillarHealthCalculator>().health / 100;

        // Set color based on health value
        if (headSegment.GetComponent<CaterpillarHealthCalculator>().health > 50)
        {
            image_HealthFill.color = Color.green; // Verde si el valor está entre 100 y 50
        }
        else if (headSegment.GetComponent<CaterpillarHealthCalculator>().health > 25)
        {
            image_HealthFill.color = Color.yellow; // Amarillo si el valor está entre 50 y 25
        }
        else
        {
            image_HealthFill.color = Color.red; // Rojo si el valor está entre 25 y 0
        }
    }

    #endregion

    #region Game States

    // End the game and handle the win/lose states.
    public void EndGame(bool lostGame)
    {
        text_GameOver.enabled = true;
        // Either end stops the timer and proximity coroutines, so a win stays a win.
        StopAllCoroutines();

        if (lostGame)
        {
            text_GameOver.text = "GAME OVER: \nYOU LOST";
        }
        else
        {
            text_GameOver.text = "GAME OVER: \nYOU WON!";
        }
        HighScores.TryWriteScore(GetScore(), System.DateTime.Today.ToString("yyyy-MM-dd")); // Save the score with the day's date.
        UpdateUI();
    }

    #endregion
}
