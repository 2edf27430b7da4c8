/*
 * Switches between screens by remembering one active window: each Show method hides it, shows the
 * target and records the target as active. It also holds the MultiTest instance that the question,
 * modal and results screens share. Awake opens the main menu and keeps this object alive across
 * scene loads, and holding Escape quits from any screen.
 */
using UnityEngine;

public class TestManager : Singleton<TestManager>
{
    public GameObject MenuPanel;
    public GameObject QuestionPanel;
    public GameObject ModalWindowPanel;
    public GameObject ResultPanel;
    public GameObject EduPanel;

    public GameObject ContinueButton;
    public GameObject FinishButton;
    public GameObject ResultsButton;

    public GameObject AboutAuthorPanel;
    public MultiTest MultiTest;

    private GameObject _currentActiveWindow;

    /// <summary>
    /// Protected so other classes cannot create it with new.
    /// </summary>
    protected TestManager()
    {
    }

    void Awake()
    {
        ShowMainMenu();

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Resets the answers array, the counter and the base before showing the question panel, so a
    /// question built on enable starts from base 2.
    /// </summary>
    public void ShowTestingWindowAndStartNewTest()
    {
        MultiTest.InitializeTest();
        QuestionPanel.GetComponent<QuestionViewPowerOfNum>().CurrentBasement = 2;

        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(QuestionPanel, true);
        _currentActiveWindow = QuestionPanel;
    }

    public void ShowTestingWindow()
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(QuestionPanel, true);
        _currentActiveWindow = QuestionPanel;
    }

    public void ShowMainMenu()
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(MenuPanel, true);
        _currentActiveWindow = MenuPanel;
    }

    public void ShowModalWindow(string message, Color color, bool isTestFinished)
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(ModalWindowPanel, true);
        _currentActiveWindow = ModalWindowPanel;

        ModalWindowPanel.GetComponent<ModalWindowController>().SetText(message, color);
        // A finished test leaves only the results button; otherwise the player can continue or
        // finish.
        if (isTestFinished)
        {
            NGUITools.SetActive(FinishButton, false);
            NGUITools.SetActive(ContinueButton, false);
            NGUITools.SetActive(ResultsButton, true);
        }
        else
        {
            NGUITools.SetActive(FinishButton, true);
            NGUITools.SetActive(ContinueButton, true);
            NGUITools.SetActive(ResultsButton, false);
        }
    }

    public void ShowResults(string text)
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        _currentActiveWindow = ResultPanel;
        NGUITools.SetActive(_currentActiveWindow, true);

        // ResultPanel must carry a ResultsController, whose SetResultText also rebuilds the
        // history list.
        ResultsController resultsPanel = ResultPanel.GetComponent<ResultsController>();
        resultsPanel.SetResultText(text);
    }

    public void ShowAboutAuthorPanel()
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(AboutAuthorPanel, true);
        _currentActiveWindow = AboutAuthorPanel;
    }

    public void Quit()
    {
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    public void ResetPlayerPrefs()
    {
        // Clearing every key includes the first-run flag, so the next PlayerPrefsController.Start
        // writes starting scores again; its already loaded dictionary keeps the old values until
        // then.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Save();
        Debug.Log("Player prefs cleared");
    }

    public void ShowPowerOfNumEduPanel()
    {
        NGUITools.SetActive(_currentActiveWindow, false);
        NGUITools.SetActive(EduPanel, true);
        _currentActiveWindow = EduPanel;
    }
}
