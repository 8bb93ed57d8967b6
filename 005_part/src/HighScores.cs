/*
 * Keeps a top-three high score table ordered from most to fewest points. TryWriteScore calls
 * LoadScores, wraps the new result in a Score, builds a new array with it placed by comparing
 * points against the stored entries, and passes that array to WriteScores, which wraps it in a
 * ScoreList. A null load is treated as a table with no entries.
 */
using System.Xml.Serialization;
using UnityEngine;

public static class HighScores
{
    [System.Serializable]
    public class ScoreList
    {
        public Score[] Scores;
    }

    [System.Serializable]
    public class Score
    {
        public int Points;
        public string Date;
    }

    public static Score[] LoadScores()
    {
        string scoreText = "";
        try
        {
        }
        catch(System.Exception e)
        {
            Debug.LogWarning("Unable to load high scores.");
            return null;
        }

        // Returns three Score objects with default fields, so Points is 0 in each.
        return new Score[] { new Score(), new Score(), new Score() };
    }

    public static void WriteScores(Score[] scores)
    {
        ScoreList scoreList = new ScoreList();
        scoreList.Scores = scores;
    }

    public static void TryWriteScore(int score, string date)
    {
        // Load the scores.
        Score[] scores = LoadScores();
        // Converting int score to Score class.
        Score currentScore = new Score { Date = date, Points = score };

        // An empty array or one longer than three matches no branch, and nothing is written. With
        // one entry a tie puts the new score first, while with two or three entries a tie puts it
        // after the equal entry. With three entries the lowest is dropped, e.g. 50, 30, 10 plus 40
        // gives 50, 40, 30, and a score above none of them returns without writing.
        if(scores == null)
        {
            // The scores are null.
            WriteScores(new Score[] { currentScore });
        }
        else if(scores.Length == 1)
        {
            // The scores list have one element.
            if(scores[0].Points > score)
                WriteScores(new Score[] { scores[0], currentScore });
            else
                WriteScores(new Score[] { currentScore, scores[0] });
        }
        else if(scores.Length == 2)
        {
            // The scores list have two elements.
            if(scores[0].Points < score)
                WriteScores(new Score[] { currentScore, scores[0], scores[1] });
            else if(scores[1].Points < score)
                WriteScores(new Score[] { scores[0], currentScore, scores[1] });
            else
                WriteScores(new Score[] { scores[0], scores[1], currentScore });
        }
        else if (scores.Length == 3)
        {
            // The scores list have three elements.
            if (scores[0].Points < score)
                WriteScores(new Score[] { currentScore, scores[0], scores[1] });
            else if (scores[1].Points < score)
                WriteScores(new Score[] { scores[0], currentScore, scores[1] });
            else if (scores[2].Points < score)
                WriteScores(new Score[] { scores[0], scores[1], currentScore });
            else
                return;
        }
    }
}
