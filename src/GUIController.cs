/*
 * Shows one NGUI panel at a time by tracking the current panel and hiding it before the next one
 * is shown. ActivateSubPanel also remembers the panel it hid, so DeactivateSubPanel can hide the
 * sub-panel and bring that panel back through ActivatePanel. Awake opens the menu, and holding
 * Escape quits the application.
 */
using UnityEngine;

public class GUIController : MonoBehaviour
{
    public GameObject MenuPanel;
    public GameObject TestPanel;
    public GameObject ResultPanelTest;

    private GameObject _currentPanel;
    private GameObject _previousPanel;

    public void DeactivateCurrentPanel()
    {
        if (_currentPanel == null)
        {
            return;
        }

        NGUITools.SetActive(_currentPanel, false);
    }

    /// <summary>
    /// Hides the old panel first so only panelGo stays visible; with no current panel yet, as on
    /// Awake, only the show step runs.
    /// </summary>
    public void ActivatePanel(GameObject panelGo)
    {
        if (_currentPanel != null)
        {
            NGUITools.SetActive(_currentPanel, false);
        }

        _currentPanel = panelGo;
        NGUITools.SetActive(_currentPanel, true);
    }

    public void ActivateSubPanel(GameObject panelGo)
    {
        if (_currentPanel != null)
        {
            _previousPanel = _currentPanel;
            NGUITools.SetActive(_currentPanel, false);
        }

        _currentPanel = panelGo;
        NGUITools.SetActive(_currentPanel, true);
    }

    public void DeactivateSubPanel()
    {
        if (_currentPanel == null)
        {
            return;
        }

        // With no remembered panel there is nothing to return to, so the sub-panel stays shown.
        if (_previousPanel == null)
        {
            return;
        }

        NGUITools.SetActive(_currentPanel, false);
        ActivatePanel(_previousPanel);
    }

    private void Awake()
    {
        ShowMenu();
    }

    public void ShowMenu()
    {
        ActivatePanel(MenuPanel);
    }

    public void ShowTest()
    {
        ActivatePanel(TestPanel);
    }

    public void ShowResult(string resultText, Color color)
    {
        ActivatePanel(ResultPanelTest);
        
        // ResultPanelTest must carry a ResultView for the text and color to be applied.
        ResultView resultView = ResultPanelTest.GetComponent<ResultView>();
        resultView.SetResultView(resultText, color);
    }

    public void Quit()
    {
        Application.Quit();
    }

	// Update is called once per frame
	public void Update () 
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }   
	}
}
