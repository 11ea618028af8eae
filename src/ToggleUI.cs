using UnityEngine;

public class ToggleUI : MonoBehaviour
{
    /// <summary>
    /// Shows this object when hidden and hides it when shown.
    /// </summary>
    public void Toggle()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
