/*
 * Fills the history screen with the most recent finished tests stored by MultiTest, one label
 * each, newest first, and hides the labels left without a test.
 */
using UnityEngine;

public class ResultsController : MonoBehaviour
{
    public UILabel ResultLabel;

    public UILabel[] ResultLabels;
    private GameObject[] ResultLabelGos;

    private void Awake()
    {
        // Cached once so that hidden labels can be switched back on later.
        ResultLabelGos = new GameObject[ResultLabels.Length];
        for (int i = 0; i < ResultLabels.Length; i++)
        {
            ResultLabelGos[i] = ResultLabels[i].gameObject;
        }
    }

    public void CloseResults()
    {
        TestManager.Instance.ShowMainMenu();
    }

    /// <summary>
    /// Shows the text above the list, which is always rebuilt from stored history.
    /// </summary>
    public void SetResultText(string text)
    {
        ResultLabel.text = text;
        GetResultsFromPlayerPrefs();
    }

    private void GetResultsFromPlayerPrefs()
    {
        // Shows every label first, since an earlier call may have hidden some.
        foreach (GameObject go in ResultLabelGos)
        {
            NGUITools.SetActive(go, true);
        }

        int numTestsFinished = PlayerPrefs.GetInt("NumOfTestsFinished", 0);
        int numForResults = numTestsFinished > 10 ? 10 : numTestsFinished;

        int j = 0;
        // Counts down from the newest run: 12 runs and 5 labels read runs 12 to 8; with 3 runs,
        // indices 0 and -1 read the default empty date and zeros, and those labels are hidden
        // below.
        for (int i = numTestsFinished; i > numTestsFinished - ResultLabels.Length; i--)
        {
            string date = PlayerPrefs.GetString("DateTime" + i.ToString());
            int correctRes = PlayerPrefs.GetInt("CorrectResultNum" + i.ToString());
            int totalRes = PlayerPrefs.GetInt("TotalResultNum" + i.ToString());
            ResultLabels[j].text = (j + 1).ToString() + ". Дата: " + date + ": правильных ответов: " +
                                   correctRes.ToString() + " из " + totalRes.ToString();
            j++;
        }

        if (numForResults < ResultLabels.Length)
        {
            for (int i = numForResults; i < ResultLabels.Length; i++)
            {
                NGUITools.SetActive(ResultLabelGos[i], false);
            }
        }
    }
}
