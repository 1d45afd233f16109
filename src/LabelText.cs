/*
 * Shows one centred message that fades in while its display time lasts and fades out afterwards.
 */
using UnityEngine;

public class LabelText : MonoBehaviour
{
    private string textcenter = string.Empty;
    private float textalpha;
    private float texttime;

    public GUISkin skin;

    void OnGUI()
    {
        if (skin)
        {
            GUI.skin = skin;
        }
        if (Time.time < texttime)
        {
            // Each OnGUI call moves the alpha 1% of the way to its target, so it only approaches
            // that value. Starting from 0, it is about 0.63 after 100 calls.
            textalpha += (1 - textalpha) / 100;
        }
        else
        {
            textalpha += (0 - textalpha) / 100;
        }
        GUI.color = new Color(1f,1f,1f, textalpha);

        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
        GUI.skin.label.fontSize = 25;

        if (!textcenter.Equals(string.Empty))
        {
            // Box Message for UI
            GUI.Label(new Rect(0, Screen.height / 2 - 50, Screen.width, 50),
                textcenter);
        }
    }

    public void DrawTextCenterScreen(string text, float time)
    {
        textcenter = text;
        // texttime is an absolute expiry time. The text is kept afterwards and only fades, rather
        // than being cleared.
        texttime = Time.time + time;
    }
}
