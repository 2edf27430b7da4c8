/*
 * Checks how a question picks its exponent from the learning values in PlayerPrefs, and how saved
 * answers change those values. Parallel runs are disabled because the tests share the static
 * PlayerPrefs table and engine object list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The rules that the questions rest on: the learning table in PlayerPrefs and the worst-known exponent.
/// </summary>
public class LearningTests
{
    public LearningTests()
    {
        // Clears only the in-memory table; the file is untouched.
        PlayerPrefs.DeleteAll();
        Player.NewScene();
    }

    [Fact]
    public void QuestionTakesTheWorstKnownExponentAndAnswersMoveIt()
    {
        PlayerPrefs.SetInt("IsNonFirstRun", 1);
        // 3_4 at -1 is below 3_2 at 0, so base 3 is asked power 4, giving 81.
        PlayerPrefs.SetInt("3_4", -1);
        PlayerPrefs.SetInt("3_2", 0);
        new GameObject("PlayerPrefsController").AddComponent<PlayerPrefsController>();
        Player.Frame();

        QuestionPowerOfNum question = new QuestionPowerOfNum(3);
        Assert.Equal(4, question.Power);
        Assert.Equal("81", question.Result);

        // Two right answers raise 3_4 from -1 to 1, which leaves 3_2 at 0 the lowest, so the next
        // question has power 2.
        PlayerPrefsController.SaveResult(question, true);
        PlayerPrefsController.SaveResult(question, true);
        Assert.Equal(1, PlayerPrefs.GetInt("3_4"));
        Assert.Equal(2, new QuestionPowerOfNum(3).Power);

        // A wrong answer lowers the value by one, from 1 to 0.
        PlayerPrefsController.SaveResult(question, false);
        Assert.Equal(0, PlayerPrefs.GetInt("3_4"));
    }

    [Fact]
    public void RandomQuestionsDrawEveryStoredPairAndNoOther()
    {
        new GameObject("PlayerPrefsController").AddComponent<PlayerPrefsController>();
        Player.Frame();

        HashSet<string> drawn = new HashSet<string>();
        // Many draws so that every stored pair turns up. Each drawn key must hold the seeded value
        // 1, and 49 distinct pairs must appear.
        for (int i = 0; i < 20000; i++)
        {
            QuestionPowerOfNum question = new QuestionPowerOfNum();
            drawn.Add(question.Basement + "_" + question.Power);
        }

        Assert.All(drawn, key => Assert.Equal(1, PlayerPrefs.GetInt(key, 0)));
        Assert.Equal(49, drawn.Count);
    }
}
