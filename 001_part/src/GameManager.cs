using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    // Segments
    public CaterpillarHead headSegment;
    public CaterpillarSegment segmentPrefab;
    public List<CaterpillarSegment> segments;
    public float segmentDistance;

    // Map
    [SerializeField] Map map;
    public List<Food> foodPrefabs;
    
    // Timer
    public float gameTimer = 0; // timer for tracking time has passed since game was started, used for score calcs

    // UI
    public TextMeshProUGUI text_Score;
    public TextMeshProUGUI text_Time;
    public TextMeshProUGUI text_GameOver;
    public Image image_HealthFill;
    
    // CaterpillarSegment calls this when it overlaps the head
    public void AteSegment(CaterpillarSegment segment)
    {
        // Reset the head's health to full
        headSegment.AddHealth(100f);
        
        // Increasing speeds by 1% with each segment eaten
        headSegment.MovementSpeed = headSegment.MovementSpeed * 1.01f;
        // Compounds: after 10 segments eaten both speeds are about 1.105 times their start values.
        headSegment.RotationSpeed = headSegment.RotationSpeed * 1.01f;
        
        // Add new segment to the end
        AddSegment();
        
        // Destroy the segment that was eaten
        Destroy(segment.gameObject);
        
        // Only the score text is refreshed here; AteFood does not call this.
        UpdateUI();
    }
    
    // Caterpillar Calls this when eating food
    public void AteFood(Food food)
    {
        // Reset the head's health to full
        headSegment.AddHealth(100f);
        
        // Destroy the food
        Destroy(food.gameObject);
        
        // Add new food
        food = (Food)Instantiate(foodPrefabs[Random.Range(0, foodPrefabs.Count)], map.GetRandomPosition(), Quaternion.identity);

        // Add animation
        food.GetComponent<Animator>().SetTrigger("foodSpawnTrigger"); // run food spawn animation
    }

    // Add a segment after the last one
    public void AddSegment()
    {
        // Make a new segment
        CaterpillarSegment newSegment = Instantiate(segmentPrefab);
        // The name uses the count before the add, so the first added segment is named after the
        // existing entries, e.g. "Segment 1" when one entry is present.
        newSegment.name = "Segment " + segments.Count;

        // Give the segment a color
        if(foodPrefabs != null && foodPrefabs.Count > 0) {
            var randomFood = foodPrefabs[Random.Range(0, foodPrefabs.Count)];
            var r = randomFood.GetComponentInChildren<Renderer>();
            newSegment.SetColor(r.sharedMaterial.GetColor("_Color"));

            // The prefab picked from foodPrefabs itself is never found by IndexOf on its Food
            // component, so cur is -1 and the head takes the new segment's color on every call.
            var cur = foodPrefabs.IndexOf(randomFood.GetComponent<Food>());
            if (cur <= 0) headSegment.SetColor(newSegment.segmentColor);
        }

        // Place the segment after the last one
        int lastInd = segments.Count - 1;
        // Places the new segment segmentDistance units behind the current tail along its facing;
        // segments must hold at least one entry, since an empty list makes lastInd -1 and this
        // index throws.
        newSegment.transform.position = segments[lastInd].transform.position - segments[lastInd].transform.forward * segmentDistance;
        
        // Make the new segment look towards the last one
        newSegment.transform.LookAt(segments[lastInd].transform);
        
        // Choose which segment to start following: the last one. This makes it so all segments on the caterpillar are following other segments down the chain instead of the head always
        int followInd = lastInd;
        
        // Start following that segment
        newSegment.StartFollow(segments[followInd], segmentDistance);
        
        // Add the new segment to the list
        segments.Add(newSegment);
    }

    /// <summary>
    /// Get the game's score based on the time passed and how many segments/points this worm has.
    /// longer time passed = smaller score; more segments = bigger score (roughly).
    /// returns 0 - int.MaxValue
    /// </summary>
    /// <returns></returns>
    public float GetScore()
    {
        // rough algorithm: 5000 points avail. for time; 2000 for segments; game over after 3 minutes.
        float scoreTime = 5000f - (gameTimer / 2); // lose 1 point per 2 game seconds
        // Clamped so a long game cannot push the time part below zero; at 10000 seconds it reaches
        // 0.
        scoreTime = scoreTime < 0 ? 0 : scoreTime;
        // Each entry in segments adds 2000, e.g. 3 entries and 600 seconds give 4700 + 6000 =
        // 10700.
        float scoreSegments = 2000f * this.segments.Count; // 2000 points for each segment
        // Both terms are non-negative, so the result is at least 0; Math.Min compares in double
        // and returns a double cast back to float.
        return System.Math.Min(int.MaxValue, scoreTime + scoreSegments); // scores are capped at MaxValue
    }

    // Update the UI
    public void UpdateUI()
    {
        // Update score
        text_Score.text = $"Score: {GetScore()}";
    }

    // Called when the worm dies
    public void EndGame()
    {
        StartCoroutine(EndGameRoutine());
    }

    // Show the game over text and go back to the menu
    IEnumerator EndGameRoutine()
    {
        float wait = 0.5f;

        text_GameOver.enabled = true;

        // The loop calls LoadScene again every 0.5 seconds for as long as this object lives.
        while (true)
        {
            yield return new WaitForSeconds(wait);
            SceneLoader.Instance.LoadScene("MainMenu");
        }

    }
}
