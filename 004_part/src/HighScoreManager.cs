/*
 * Holds a points text label and a date text label for each of three high-score rows.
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
}
