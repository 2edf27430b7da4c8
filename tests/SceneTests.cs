/*
 * Drives the example Scene through Play and Screen as a player typing lines would, and checks both
 * the rendered text and the values left in PlayerPrefs. The Answer helper reads the base and
 * exponent off the question labels, so a test need not know which question comes up. Each new
 * Scene starts a fresh object list, so TestManager.Instance finds only the latest scene's manager.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the example's scene as a player would, pressing its buttons and typing answers.
/// </summary>
public class SceneTests
{
    public SceneTests()
    {
        // Also drops anything that was loaded from PlayerPrefs.txt, so each test starts from an
        // empty table.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// Types the right answer to the question on screen, or a wrong one, submits it and returns
    /// the question's learning key.
    /// </summary>
    private static string Answer(Scene scene, bool right)
    {
        // Instance looks up the active TestManager on every call, so it always sees the current
        // scene's manager.
        QuestionViewPowerOfNum view = TestManager.Instance.QuestionPanel.GetComponent<QuestionViewPowerOfNum>();
        int basement = int.Parse(view.BasementLabel.text);
        int power = int.Parse(view.PowerLabel.text);
        // Math.Pow gives a double whose ToString has no decimals for whole numbers, e.g. 3 to the
        // power 4 gives "81". "0" serves as the wrong answer.
        scene.Play(right ? Math.Pow(basement, power).ToString() : "0");
        // Typing and submitting are two frames: the first puts the text into the input, the second
        // presses Submit.
        scene.Play("Submit");
        // Same format as the learning keys in PlayerPrefs, e.g. "3_4".
        return basement + "_" + power;
    }

    [Fact]
    public void StartShowsTheMenuAndSeedsTheLearningTable()
    {
        Scene scene = new Scene();

        // No label or input on the menu, so the screen is only the header and the button line.
        Assert.Equal("== MenuPanel ==\nButtons: Test, Results, Theory, About, Reset, Quit\n", scene.Screen());
        Assert.Equal(1, PlayerPrefs.GetInt("IsNonFirstRun"));
        Assert.Equal(1, PlayerPrefs.GetInt("2_1"));
        Assert.Equal(1, PlayerPrefs.GetInt("10_9"));
    }

    [Fact]
    public void AnswersAreJudgedAndMoveTheLearningValue()
    {
        Scene scene = new Scene();
        scene.Play("Test");

        // The seeded value 1 rises to 2 after a right answer.
        string key = Answer(scene, true);
        Assert.Contains("TextLabel: Вопрос 1 из 9\nОтвет верный (green)", scene.Screen());
        Assert.Equal(2, PlayerPrefs.GetInt(key));

        scene.Play("Continue");
        Assert.Contains("BasementLabel: 3\nPowerLabel: 1", scene.Screen());
        key = Answer(scene, false);
        // A wrong answer takes base 3 with power 1 from 1 down to 0.
        Assert.Contains("Ошибка!\nПравильный ответ: 3 (red)", scene.Screen());
        Assert.Equal(0, PlayerPrefs.GetInt(key));

        scene.Play("Continue");
        // Submitting with no new line typed is judged wrong. The modal then offers Continue and
        // Finish but not Results.
        scene.Play("Submit");
        Assert.Contains("Правильный ответ: 4 (red)\nButtons: Continue, Finish", scene.Screen());

        scene.Play("Finish");
        Assert.StartsWith("== MenuPanel ==", scene.Screen());
    }

    [Fact]
    public void TheNinthAnswerStoresTheTestAndResultsListTheNewestFirst()
    {
        // Stores one earlier test as record 1, so the run below becomes record 2.
        PlayerPrefs.SetInt("NumOfTestsFinished", 1);
        PlayerPrefs.SetString("DateTime1", "earlier");
        PlayerPrefs.SetInt("CorrectResultNum1", 5);
        PlayerPrefs.SetInt("TotalResultNum1", 9);
        Scene scene = new Scene();
        scene.Play("Test");
        for (int i = 1; i < 9; i++)
        {
            // Only question 4 is answered wrongly, so with the right ninth answer the result is 8
            // of 9.
            Answer(scene, i != 4);
            scene.Play("Continue");
        }

        Answer(scene, true);
        Assert.Contains("Тест завершён. (green)\nButtons: Results\n", scene.Screen());
        Assert.Equal(2, PlayerPrefs.GetInt("NumOfTestsFinished"));
        Assert.NotEqual(string.Empty, PlayerPrefs.GetString("DateTime2"));
        Assert.Equal(8, PlayerPrefs.GetInt("CorrectResultNum2"));
        Assert.Equal(9, PlayerPrefs.GetInt("TotalResultNum2"));

        scene.Play("Results");
        string screen = scene.Screen();
        Assert.Contains("ResultLabel: 8 правильных ответов из 9\nResultLabel1: 1. Дата: ", screen);
        // The newest record is listed first. With two records, ResultLabel3 stays hidden and
        // Screen leaves it out.
        Assert.Contains(": правильных ответов: 8 из 9\nResultLabel2: 2. Дата: earlier: правильных ответов: 5 из 9\nButtons: Close\n", screen);
        Assert.DoesNotContain("ResultLabel3", screen);

        scene.Play("Close");
        Assert.StartsWith("== MenuPanel ==", scene.Screen());
    }

    [Fact]
    public void ANewTestAfterFinishStartsAgainFromBaseTwo()
    {
        Scene scene = new Scene();
        scene.Play("Test");
        Answer(scene, true);
        scene.Play("Finish");
        scene.Play("Test");

        // After Finish, a new test restarts the counter at 1 and the base at 2.
        Assert.Contains("QuestionNumLabel: Вопрос 1 из 9\nBasementLabel: 2\n", scene.Screen());
    }

    [Fact]
    public void ResultsBeforeAnyTestSayThatNoneRanYet()
    {
        Scene scene = new Scene();
        scene.Play("Results");

        Assert.Contains("ResultLabel: В текущую сессию тест еще не выполнялся.\n", scene.Screen());
    }

    [Fact]
    public void ASecondStartAsksEachBaseItsWorstKnownExponent()
    {
        // The first Scene seeds the table. NewScene clears only the object list, so the values
        // lowered below survive into the second Scene and make power 2 each base's lowest.
        new Scene();
        for (int basement = 2; basement <= 10; basement++)
        {
            PlayerPrefs.SetInt(basement + "_2", 0);
        }

        Scene scene = new Scene();
        scene.Play("Test");
        for (int basement = 2; basement <= 10; basement++)
        {
            Assert.Contains("BasementLabel: " + basement + "\nPowerLabel: 2\n", scene.Screen());
            Answer(scene, true);
            scene.Play("Continue");
        }
    }

    [Fact]
    public void ResetEmptiesPlayerPrefsAndQuitOrEscapeEndThePlayer()
    {
        Scene scene = new Scene();

        Assert.True(scene.Play("Reset"));
        // The default -1 tells a missing key apart from a stored 0.
        Assert.Equal(-1, PlayerPrefs.GetInt("IsNonFirstRun", -1));
        Assert.False(scene.Play("Quit"));
        // A new Scene resets the quit request, so this false comes from Escape, not from the Quit
        // above.
        Assert.False(new Scene().Play("Escape"));
    }
}
