/*
 * Builds a scene of objects that start hidden, wires the scripts' fields to labels, an input field
 * and named buttons, then activates the manager and prefs objects and plays a first frame. Each
 * panel is kept as a record of its labels, optional input and button actions. The panel whose
 * object is active counts as the one on screen. Play turns a line of text into a button press, a
 * held Escape key or typed input and then plays a frame. Screen renders that same panel as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The host's part: builds the scene that the scripts expect, with every field wired and every
/// panel hidden before any Awake runs, then starts it. A button's name is what the player types to
/// press it.
/// </summary>
public class Scene
{
    private class Panel
    {
        public GameObject Go;
        public List<UILabel> Labels = new List<UILabel>();
        public UIInput Input;
        /// <summary>
        /// Keyed by the button object, not its name, so two panels can each have a button named
        /// "Results"; Play only searches the visible panel.
        /// </summary>
        public Dictionary<GameObject, Action> Buttons = new Dictionary<GameObject, Action>();
    }

    /// <summary>
    /// Kept in the order the panels were added, which decides the winner in Visible if more than
    /// one panel is active.
    /// </summary>
    private readonly List<Panel> _panels = new List<Panel>();

    public Scene()
    {
        // Must come before any object is created here: it empties the engine's object list, so
        // lookups by type stop finding an earlier Scene's objects.
        Player.NewScene();

        GameObject managerGo = Hidden("TestManager");
        TestManager manager = managerGo.AddComponent<TestManager>();
        manager.MultiTest = managerGo.AddComponent<MultiTest>();
        // The scene tests rely on nine questions a test, for example "Вопрос 1 из 9".
        manager.MultiTest.TestsCount = 9;
        GameObject prefsGo = Hidden("PlayerPrefsController");
        prefsGo.AddComponent<PlayerPrefsController>();

        // All panels start hidden, yet Screen finds MenuPanel right after construction, so showing
        // it is left to the activated scripts.
        manager.MenuPanel = AddPanel("MenuPanel");
        manager.QuestionPanel = AddPanel("QuestionPanel");
        manager.ModalWindowPanel = AddPanel("ModalWindowPanel");
        manager.ResultPanel = AddPanel("ResultPanel");
        manager.EduPanel = AddPanel("EduPanel");
        manager.AboutAuthorPanel = AddPanel("AboutAuthorPanel");

        // Added to hidden panels, so these components get Awake only when a script later shows
        // their panel.
        QuestionViewPowerOfNum question = manager.QuestionPanel.AddComponent<QuestionViewPowerOfNum>();
        ModalWindowController modal = manager.ModalWindowPanel.AddComponent<ModalWindowController>();
        ResultsController results = manager.ResultPanel.AddComponent<ResultsController>();

        AddButton(manager.MenuPanel, "Test", manager.ShowTestingWindowAndStartNewTest);
        AddButton(manager.MenuPanel, "Results", modal.ShowResults);
        AddButton(manager.MenuPanel, "Theory", manager.ShowPowerOfNumEduPanel);
        AddButton(manager.MenuPanel, "About", manager.ShowAboutAuthorPanel);
        AddButton(manager.MenuPanel, "Reset", manager.ResetPlayerPrefs);
        AddButton(manager.MenuPanel, "Quit", manager.Quit);

        question.QuestionNumLabel = AddLabel(manager.QuestionPanel, "QuestionNumLabel");
        question.BasementLabel = AddLabel(manager.QuestionPanel, "BasementLabel");
        question.PowerLabel = AddLabel(manager.QuestionPanel, "PowerLabel");
        question.AnswerInput = new GameObject("AnswerInput").AddComponent<UIInput>();
        Find(manager.QuestionPanel).Input = question.AnswerInput;
        AddButton(manager.QuestionPanel, "Submit", question.Submit);

        modal.TextLabel = AddLabel(manager.ModalWindowPanel, "TextLabel");
        // The manager keeps these buttons so it can show or hide them; Play and Screen skip a
        // button whose object is inactive.
        manager.ContinueButton = AddButton(manager.ModalWindowPanel, "Continue", modal.Continue);
        manager.FinishButton = AddButton(manager.ModalWindowPanel, "Finish", modal.Finish);
        manager.ResultsButton = AddButton(manager.ModalWindowPanel, "Results", modal.ShowResults);

        results.ResultLabel = AddLabel(manager.ResultPanel, "ResultLabel");
        // ToArray creates the ten labels ResultLabel1 to ResultLabel10 once, here; a lazy Select
        // would add a new set on every enumeration.
        results.ResultLabels = Enumerable.Range(1, 10).Select(i => AddLabel(manager.ResultPanel, "ResultLabel" + i)).ToArray();
        AddButton(manager.ResultPanel, "Close", results.CloseResults);

        AddButton(manager.EduPanel, "Back", manager.ShowMainMenu);
        AddButton(manager.AboutAuthorPanel, "Back", manager.ShowMainMenu);

        // Activating sends Awake, then OnEnable, to each component in the order added, so
        // TestManager and MultiTest wake before PlayerPrefsController.
        managerGo.SetActive(true);
        prefsGo.SetActive(true);
        // This frame sends Start to every active behaviour that has not started, then Update.
        Player.Frame();
    }

    /// <summary>
    /// Plays one frame for a line of input: a visible button's name presses it, "Escape" holds the
    /// Escape key down, and any other line is typed into the visible input field. Returns false
    /// once the player has quit.
    /// </summary>
    public bool Play(string line)
    {
        Panel panel = Visible();
        // Matching is exact and case-sensitive. Because buttons are checked first, a button named
        // "Escape" would take the press instead of the key.
        GameObject button = panel.Buttons.Keys.FirstOrDefault(b => b.activeSelf && b.name == line);
        if (button != null)
        {
            // The action runs between frames; the Frame call below then starts any behaviour it
            // activated.
            panel.Buttons[button]();
        }
        else if (line == "Escape")
        {
            // The key counts as held for this one frame only, since Frame clears HeldKeys at its
            // end.
            return Player.Frame(KeyCode.Escape);
        }
        else if (panel.Input != null)
        {
            // Any other line, the empty one included, replaces the input's text. On a panel with
            // no input the line is dropped, but a frame still plays.
            panel.Input.value = line;
        }

        return Player.Frame();
    }

    /// <summary>
    /// The visible panel's name, its visible labels with their colour where it is not white, the
    /// input field's text and the visible buttons.
    /// </summary>
    public string Screen()
    {
        Panel panel = Visible();
        StringBuilder screen = new StringBuilder("== " + panel.Go.name + " ==\n");
        foreach (UILabel label in panel.Labels.Where(l => l.gameObject.activeSelf))
        {
            screen.AppendLine(label.gameObject.name + ": " + label.text + ColourName(label.color));
        }

        if (panel.Input != null)
        {
            screen.AppendLine(panel.Input.gameObject.name + ": " + panel.Input.value);
        }

        // This line is always written; with no active button it ends right after the colon.
        screen.AppendLine("Buttons: " + string.Join(", ", panel.Buttons.Keys.Where(b => b.activeSelf).Select(b => b.name)));
        return screen.ToString();
    }

    private static string ColourName(Color color)
    {
        if (color == Color.white)
        {
            return string.Empty;
        }

        // Equality is exact record equality on all four channels. Any other colour prints through
        // the record's ToString, e.g. "Color { r = 0, g = 0, b = 1, a = 1 }".
        return " (" + (color == Color.green ? "green" : color == Color.red ? "red" : color.ToString()) + ")";
    }

    private Panel Visible()
    {
        // Throws InvalidOperationException when no panel is active.
        return _panels.First(p => p.Go.activeSelf);
    }

    private Panel Find(GameObject go)
    {
        // Throws if the object was not added with AddPanel, so panels must exist before their
        // labels and buttons.
        return _panels.First(p => p.Go == go);
    }

    private static GameObject Hidden(string name)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go;
    }

    private GameObject AddPanel(string name)
    {
        GameObject go = Hidden(name);
        _panels.Add(new Panel { Go = go });
        return go;
    }

    private UILabel AddLabel(GameObject panelGo, string name)
    {
        // Label objects are active from construction, so Screen shows them until a script hides
        // them.
        UILabel label = new GameObject(name).AddComponent<UILabel>();
        Find(panelGo).Labels.Add(label);
        return label;
    }

    private GameObject AddButton(GameObject panelGo, string name, Action press)
    {
        GameObject button = new GameObject(name);
        // Dictionary.Add throws on a repeated key, but each button is a new object, so repeated
        // names are fine.
        Find(panelGo).Buttons.Add(button, press);
        return button;
    }
}
