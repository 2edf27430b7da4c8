/*
 * Shows a result text on its label in the given color.
 */
using UnityEngine;

public class ResultView : MonoBehaviour
{
    public UILabel ResultLabel;

    public void SetResultView(string resultText, Color color)
    {
        ResultLabel.text = resultText;
        ResultLabel.color = color;
    }
}
