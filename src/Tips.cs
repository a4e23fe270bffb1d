/*
 * Sets its label's text, then uses Invoke to deactivate the whole object three seconds later.
 */
using UnityEngine;

public class Tips : MonoBehaviour
{
    public UILabel label;

    public void ShowWordTips(string text)
    {
        label.text = text;
        Invoke("hideTips", 3);
    }

    private void hideTips()
    {
        gameObject.SetActive(false);
    }
}
