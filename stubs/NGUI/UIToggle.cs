// Stand-in for the NGUI plug-in: a check box; toggles sharing a nonzero group act as radio buttons.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    /// <summary>Every enabled toggle, in the order they came alive.</summary>
    public static List<UIToggle> list = new List<UIToggle>();
    /// <summary>The toggle changed last.</summary>
    public static UIToggle current;

    public int group;

    private bool mIsActive;

    public bool value
    {
        set { Set(value); }
    }

    public static UIToggle GetActiveToggle(int group)
    {
        foreach (UIToggle t in list)
            if (t.group == group && t.mIsActive) return t;
        return null;
    }

    void OnEnable() { list.Add(this); }

    void OnDisable() { list.Remove(this); }

    /// <summary>A click flips the toggle; the chosen one of a group stays on.</summary>
    void OnClick()
    {
        if (enabled && !(group != 0 && mIsActive)) value = !mIsActive;
    }

    private void Set(bool state)
    {
        if (mIsActive == state) return;
        if (state && group != 0)
            foreach (UIToggle t in list.ToArray())
                if (t != this && t.group == group) t.Set(false);
        mIsActive = state;
        current = this;
    }
}
