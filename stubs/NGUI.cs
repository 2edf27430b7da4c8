// A small replacement for the NGUI widget kit: the members of UILabel, UIInput and NGUITools that
// the scripts of src/ call.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
    public Color color = Color.white;
}

public class UIInput : MonoBehaviour
{
    public string value = string.Empty;
}

public static class NGUITools
{
    /// <summary>
    /// Shows or hides the object; a null object is left alone.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }
}
