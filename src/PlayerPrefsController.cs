/*
 * Keeps a learning score per exponent question, keyed as base_power such as "3_4", in PlayerPrefs,
 * and mirrors the scores in a static dictionary. Start writes a score of 1 for every key on a
 * first run, then loads all scores into the dictionary and logs the weakest ones. The static
 * FindWorstResultByBasement and SaveResult read that dictionary, so they depend on Start having
 * run first. SaveResult raises a score by 1 for a right answer, lowers it by 1 for a wrong one and
 * saves it at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PlayerPrefsController : MonoBehaviour
{
    private string[] QuestionKeys;

    private static Dictionary<string, QuestionResult> QuestionsResults; 

	// Use this for initialization
	void Start ()
	{
	    QuestionKeys = new[]
	    {
	        "2_1", "2_2", "2_3", "2_4", "2_5", "2_6", "2_7", "2_8", "2_9",
	        "3_1", "3_2", "3_3", "3_4", "3_5", "3_6",
	        "4_1", "4_2", "4_3", "4_4", "4_5",
	        "5_1", "5_2", "5_3", "5_4",
            "6_1", "6_2", "6_3", "6_4",
            "7_1", "7_2", "7_3", "7_4",
	        "8_1", "8_2", "8_3", "8_4",
	        "9_1", "9_2", "9_3", "9_4",
	        "10_1", "10_2", "10_3", "10_4", "10_5", "10_6", "10_7", "10_8", "10_9"
	    };

	    // The -1 default only comes back when the flag key is absent, which marks a first run or a
	    // run after ResetPlayerPrefs cleared all keys.
	    int isNonFirstRun = PlayerPrefs.GetInt("IsNonFirstRun", -1);

	    if (isNonFirstRun == -1)
	    {
	        Debug.Log("First run.");
	        InitializeResultsStorage();
	    }
	    else
	    {
	        Debug.Log("Non First run");
	    }

	    ReadResultsFromStorage();

	    QuestionResult worstResult = FindWorstResult();
        Debug.Log("The worst result: Basement:" + worstResult.Basement.ToString() + ". Power: " + worstResult.Power.ToString());
        Debug.Log("Worst results count: " + FindWorstResults().Count);
        Debug.Log("Worst result with basement 2 is: " + FindWorstResultByBasement(2).LearningValue);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    private void InitializeResultsStorage()
    {
        foreach (string key in QuestionKeys)
        {
            PlayerPrefs.SetInt(key, 1);
        }

        PlayerPrefs.SetInt("IsNonFirstRun", 1);
        PlayerPrefs.Save();
    }

    private void ReadResultsFromStorage()
    {
        // A new dictionary on each call, so the scores always come fresh from storage.
        QuestionsResults = new Dictionary<string, QuestionResult>();
        foreach (string key in QuestionKeys)
        {
            int learningValue = PlayerPrefs.GetInt(key, 1);

            // "10_3" splits into "10" and "3", giving base 10 and power 3; a key that does not
            // parse is left out of the dictionary.
            string[] keyParts = key.Split(new []{"_"}, StringSplitOptions.RemoveEmptyEntries);

            int basement;
            if (!int.TryParse(keyParts[0], out basement))
            {
                continue;
            }

            int power;
            if (!int.TryParse(keyParts[1], out power))
            {
                continue;
            }

            QuestionResult result = new QuestionResult(basement, power, learningValue);
            QuestionsResults.Add(key, result);
        }

        string resultsLog = string.Empty;
        foreach (KeyValuePair<string, QuestionResult> pair in QuestionsResults)
        {
            resultsLog += pair.Key + " : " + pair.Value.LearningValue.ToString() + " , ";
        }
        Debug.Log(resultsLog);
    }

    private QuestionResult FindWorstResult()
    {
        // This (0,0,0) placeholder is what comes back when the dictionary is empty.
        QuestionResult worstResult = new QuestionResult(0,0,0);
        int minValue = Int32.MaxValue;
        foreach (QuestionResult result in QuestionsResults.Values)
        {
            if (result.LearningValue < minValue)
            {
                minValue = result.LearningValue;
                worstResult = result;
            }
        }

        return worstResult;
    }

    public static QuestionResult FindWorstResultByBasement(int basement)
    {
        // Ties keep the first result met; a base with no stored result yields this (0,0,0)
        // placeholder, whose Power of 0 QuestionPowerOfNum turns into the answer 1.
        QuestionResult worstResult = new QuestionResult(0, 0, 0);
        int minValue = Int32.MaxValue;
        foreach (QuestionResult result in QuestionsResults.Values)
        {
            if (result.Basement != basement)
            {
                continue;
            }

            if (result.LearningValue < minValue)
            {
                minValue = result.LearningValue;
                worstResult = result;
            }
        }

        return worstResult;
    }

    private List<QuestionResult> FindWorstResults()
    {
        List<QuestionResult> worstResults = new List<QuestionResult>();
        int minValue = Int32.MaxValue;
        foreach (QuestionResult result in QuestionsResults.Values)
        {
            // A lower score restarts the list and an equal one joins it; scores 2, 0, 1, 0 end
            // with the two 0 entries.
            if (result.LearningValue < minValue)
            {
                minValue = result.LearningValue;
                worstResults.Clear();
                worstResults.Add(result);
            }
            else if (result.LearningValue == minValue)
            {
                worstResults.Add(result);
            }
        }

        return worstResults;
    }

    public static void SaveResult(QuestionPowerOfNum question, bool isAnswerCorrect)
    {
        string key = question.Basement.ToString() + "_" + question.Power.ToString();

        QuestionResult result;
        // QuestionResult is a class, so changing result below also updates the dictionary entry
        // that later FindWorstResultByBasement calls read.
        if (!QuestionsResults.TryGetValue(key, out result))
        {
            Debug.LogError("Can't find result in dictionary;");
            return;
        }

        if (isAnswerCorrect)
        {
            result.LearningValue++;
        }
        else
        {
            result.LearningValue--;
        }

        // Written through immediately so the score persists even if the test is left unfinished.
        PlayerPrefs.SetInt(key, result.LearningValue);
        PlayerPrefs.Save();
    }
}
