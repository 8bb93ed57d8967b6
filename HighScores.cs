using System.IO;
using UnityEngine;

/// <summary>
/// All scores are stored as UTF-8 JSON in highscore.dat under persistentDataPath.
/// </summary>
public static class HighScores
{

    // Load the high scores from the serialized file
    public static Score[] LoadScores()
    {
        // Safety first, try to write the "neutral-values" to use if no file is found
        // This method will not update the scoreboard, only creates one if non found
        if (!File.Exists(Application.persistentDataPath + "/highscore.dat"))
        {
            // This creates three zero-point slots, and the first one has an empty date.
            TryWriteScore(0, "");
        }

        // Read the file to convert it to binary
        var file = File.ReadAllBytes(Application.persistentDataPath + "/highscore.dat");
        var json = System.Text.Encoding.UTF8.GetString(file);

        // Convert the results
        var scoreList = JsonUtility.FromJson<ScoreList>(json);
        // If the file is empty or contains no Scores field, this can come back null.
        return scoreList.Scores;
    }


    // 'Serialize' the scores into a file
    public static void WriteScores(Score[] scores)
    {
        // Create data package
        var scoreList = new ScoreList() { Scores = scores };
        var json = JsonUtility.ToJson(scoreList);

        // Convert to natural binary values
        var bytes = System.Text.Encoding.UTF8.GetBytes(json);
        File.WriteAllBytes(Application.persistentDataPath + "/highscore.dat", bytes);

        Debug.Log("Score saved.");
    }


    // Try to save an score
    public static void TryWriteScore(int score, string date)
    {
        Debug.Log("HighScores write: " + score + "@" + date);

        if (File.Exists(Application.persistentDataPath + "/highscore.dat"))
        {
            // When the save file already existss
            var highScores = LoadScores();

            // For every score saved
            for (int i = 0; i < highScores.Length; i++)
            {
                // Insert if the new score is bigger than the old one, shifting the lower ones down
                if (highScores[i].Points < score)
                {
                    for (int j = highScores.Length - 1; j > i; j--)
                        highScores[j] = highScores[j - 1];
                    highScores[i] = new Score();
                    highScores[i].Points = score;
                    highScores[i].Date = date;
                    WriteScores(highScores);
                    return;
                }
            }
        }
        else
        {
            // Declare three new score slots to be saved in the serialized file
            Score[] highScores = new Score[3];

            // There are always exactly three slots, which matches the three rows in
            // HighScoreManager.
            for (int i = 0; i < highScores.Length; i++)
            {
                highScores[i] = new Score();
                highScores[i].Points = 0;
                highScores[i].Date = "";
            }

            highScores[0].Points = score;
            highScores[0].Date = date;
            WriteScores(highScores);
        }
    }


    [System.Serializable]
    public class Score
    {
        public int Points;
        public string Date;
    }

    [System.Serializable]
    public class ScoreList
    {
        public Score[] Scores;
    }
}
