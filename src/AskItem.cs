/*
 * A confirm dialog: Init sets the text and two callbacks. Either button runs its callback if one
 * is set, then destroys the dialog object.
 */
using UnityEngine;

public class AskItem : MonoBehaviour
{
	public delegate void OnConfirm();
    public delegate void OnCancel();
    public UILabel LabelText;
    public OnConfirm onConfirm;
    public OnCancel onCancel;
    public void Init(string text, OnConfirm ocf, OnCancel occ)
    {
        onConfirm = ocf;
        onCancel = occ;
        this.LabelText.text = text;
    }

    public void OnButtonConfirm()
    {
        if(onConfirm != null)
        {
            onConfirm();
        }
        Destroy(this.gameObject);
    }

    public void OnButtonCancel()
    {
        if(onCancel != null)
        {
            onCancel();
        }
        Destroy(this.gameObject);
    }
}
