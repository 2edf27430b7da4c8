/*
 * Runs the question screen: each time it is enabled it builds a question for CurrentBasement and
 * shows the base, power and question number. Submit checks the typed answer, records it in both
 * MultiTest and PlayerPrefsController, moves to the next base and, after TestsCount answers,
 * stores the run and marks the test finished before opening the modal window.
 */
using UnityEngine;

public class QuestionViewPowerOfNum : MonoBehaviour 
{
    public UILabel BasementLabel;
    public UILabel PowerLabel;
    public UIInput AnswerInput;
    public UILabel QuestionNumLabel;

    /// <summary>
    /// Bases are asked in order starting from 2; TestManager also sets this back to 2 when a new
    /// test starts.
    /// </summary>
    public int CurrentBasement = 2;

    private QuestionPowerOfNum _dataController;

    public void OnEnable()
    {
        Regen();
    }

    public void Regen()
    {
        _dataController = new QuestionPowerOfNum(CurrentBasement);

        BasementLabel.text = _dataController.Basement.ToString();
        PowerLabel.text = _dataController.Power.ToString();
        QuestionNumLabel.text = GetQuestionNumberString();

        AnswerInput.value = string.Empty;
    }

    public void Submit()
    {
        string resultMessage;
        Color colorForResult;
        bool isTestFinished = false;
        // Exact string match with Result, so extra spaces or leading zeros count as wrong.
        if (AnswerInput.value == _dataController.Result)
        {
            // Built before SetResult moves the counter on, so the message names the question just
            // answered.
            resultMessage = GetQuestionNumberString() + "\nОтвет верный";
            colorForResult = Color.green;
            TestManager.Instance.MultiTest.SetResult(true);
            PlayerPrefsController.SaveResult(_dataController, true);
        }
        else
        {
            resultMessage = GetQuestionNumberString() + "\nОшибка!\nПравильный ответ: " + _dataController.Result;
            colorForResult = Color.red;
            TestManager.Instance.MultiTest.SetResult(false);
            PlayerPrefsController.SaveResult(_dataController, false);
        }

        // The base advances before the end check, and resets to 2 when the last question has been
        // answered or a new test starts.
        CurrentBasement++;
        if (TestManager.Instance.MultiTest.CurrentQuestionNumber == TestManager.Instance.MultiTest.TestsCount)
        {
            CurrentBasement = 2;
            TestManager.Instance.MultiTest.StoreResults();
            resultMessage += "\nТест завершён.";
            isTestFinished = true;
        }

        TestManager.Instance.ShowModalWindow(resultMessage, colorForResult, isTestFinished);
    }

    private string GetQuestionNumberString()
    {
        return "Вопрос " + (TestManager.Instance.MultiTest.CurrentQuestionNumber + 1).ToString() + " из " + TestManager.Instance.MultiTest.TestsCount.ToString();
    }
}
