// Stand-in for NGUI: a button; OnClick, as the UI camera sends it, runs its onClick delegates.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public void OnClick()
    {
        onClick.ForEach(e => e.Execute());
    }
}
