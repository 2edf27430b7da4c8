/*
 * Tracks one run of TestsCount answers as one bool per question, counts the correct ones, and
 * appends a finished run to PlayerPrefs under numbered keys. InitializeTest must run before
 * SetResult, since it sizes the array and resets the question counter.
 */
using System;
using UnityEngine;

public class MultiTest : MonoBehaviour
{
    public int TestsCount;
    public bool[] Results;

    public int CurrentQuestionNumber;

	// Use this for initialization
	void Start ()
	{
        InitializeTest();
	}

	// Update is called once per frame
	void Update () 
    {
	
	}

    public void InitializeTest()
    {
        CurrentQuestionNumber = 0;
        Results = new bool[TestsCount];
    }

    /// <summary>
    /// Writes at the current index and then advances it, so at most TestsCount calls fit between
    /// InitializeTest calls; one more goes past the end of the array.
    /// </summary>
    public void SetResult(bool isCorrect)
    {
        Results[CurrentQuestionNumber] = isCorrect;
        CurrentQuestionNumber++;
    }

    private int CalculateResults()
    {
        int correctAnswersCount = 0;

        foreach (bool isCorrect in Results)
        {
            if (isCorrect)
            {
                correctAnswersCount++;
            }
        }
        return correctAnswersCount;
    }

    public string GetResultString()
    {
        int correctAnswersCount = CalculateResults();

        string resultString;
        // No answer has been recorded since InitializeTest, so there is no score to show.
        if (CurrentQuestionNumber == 0)
        {
            resultString = "В текущую сессию тест еще не выполнялся.";
        }
        else
        {
            // For example, 4 true entries with TestsCount 9 give the count 4 followed by the total
            // 9.
            resultString = correctAnswersCount.ToString() + " правильных ответов из " + TestsCount.ToString();
        }

        return resultString;
    }

    public void StoreResults()
    {
        int numOfTestsFinished = PlayerPrefs.GetInt("NumOfTestsFinished", 0);
        // Runs are numbered from 1: with two stored runs the new one becomes 3 and writes
        // DateTime3, CorrectResultNum3 and TotalResultNum3, which ResultsController reads back
        // newest first.
        if (numOfTestsFinished == 0)
        {
            numOfTestsFinished = 1;
        }
        else
        {
            numOfTestsFinished++;
        }

        int correctAnswerNum = CalculateResults();
        PlayerPrefs.SetInt("NumOfTestsFinished", numOfTestsFinished);
        PlayerPrefs.SetString("DateTime" + numOfTestsFinished.ToString(), DateTime.Now.ToString());
        PlayerPrefs.SetInt("CorrectResultNum" + numOfTestsFinished.ToString(), correctAnswerNum);
        PlayerPrefs.SetInt("TotalResultNum" + numOfTestsFinished.ToString(), TestsCount);
        PlayerPrefs.Save();
    }
}
