/*
 * Switches a menu flag on and off with each Escape press and passes centred on-screen messages to
 * a LabelText.
 */
using UnityEngine;

public class GameUI : MonoBehaviour
{
    public GUISkin skin;

    private bool showmainmenu;
    public LabelText TextLabel;
    //sound
    public AudioClip menuSound;

    //===================================================================
    void Start()
    {
        // This replaces the inspector value only when a LabelText sits on the same object;
        // otherwise TextLabel keeps whatever was assigned.
        if (GetComponent<LabelText>())
        {
            TextLabel = GetComponent<LabelText>();
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseGame();
        }
    }

    void PauseGame()
    {
        if (!showmainmenu)
        {
            showmainmenu = true;
        }
        else
        {
            showmainmenu = false;
        }
    }

    public void ShowMessage(string text, float time)
    {
        TextLabel.DrawTextCenterScreen(text, time);
    }
}
