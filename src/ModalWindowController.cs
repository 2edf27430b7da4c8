/*
 * Drives the modal message window: SetText fills and colors its label, and the button handlers
 * hand control to the TestManager singleton to continue, return to the menu or show the current
 * test's score.
 */
using UnityEngine;

public class ModalWindowController : MonoBehaviour
{
    public UILabel TextLabel;

    public void SetText(string message, Color color)
    {
        TextLabel.text = message;
        TextLabel.color = color;
    }

    public void Continue()
    {
        TestManager.Instance.ShowTestingWindow();
    }

    public void Finish()
    {
        TestManager.Instance.ShowMainMenu();
    }

    public void ShowResults()
    {
        TestManager.Instance.ShowResults(TestManager.Instance.MultiTest.GetResultString());
    }
}
