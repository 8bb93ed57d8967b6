/*
 * Fills a three-row high score screen once in Awake from HighScores.LoadScores. A null result puts
 * "???" in every points and date label. Otherwise each row is filled only if the array reaches
 * that index, so with two scores the third row keeps the text set in the scene.
 */
using TMPro;
using UnityEngine;

public class HighScoreManager : MonoBehaviour
{
    public TextMeshProUGUI text_1Points;
    public TextMeshProUGUI text_2Points;
    public TextMeshProUGUI text_3Points;

    public TextMeshProUGUI text_1Date;
    public TextMeshProUGUI text_2Date;
    public TextMeshProUGUI text_3Date;

    private void Awake()
    {
        HighScores.Score[] scores = HighScores.LoadScores();

        if(scores == null)
        {
            text_1Points.text = "???";
            text_2Points.text = "???";
            text_3Points.text = "???";

            text_1Date.text = "???";
            text_2Date.text = "???";
            text_3Date.text = "???";
        }
        else
        {
            // An empty array leaves all six labels unchanged.
            if(scores.Length != 0)
            {
                text_1Points.text = scores[0].Points.ToString();
                text_1Date.text = scores[0].Date;
            }
            if(scores.Length > 1)
            {
                text_2Points.text = scores[1].Points.ToString();
                text_2Date.text = scores[1].Date;
            }
            if (scores.Length > 2)
            {
                text_3Points.text = scores[2].Points.ToString();
                text_3Date.text = scores[2].Date;
            }
        }
    }
}
