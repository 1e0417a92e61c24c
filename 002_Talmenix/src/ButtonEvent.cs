using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Raises OnClick, with itself as the sender, when the Button on its object is clicked.
/// </summary>
[RequireComponent(typeof(Button))]
public class ButtonEvent : MonoBehaviour
{
    public event EventHandler OnClick;

    public Button Button
    {
        get { return GetComponent<Button>(); }
    }

    void Awake()
    {
        Button.onClick.AddListener(() =>
        {
            if (OnClick != null)
                OnClick(this, EventArgs.Empty);
        });
    }
}
