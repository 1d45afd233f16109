/*
 * Flashes a full-screen damage texture when hit and stuns a MouseLooking on the same object, five
 * times longer for boss attacks.
 */
using UnityEngine;

public class SelfDamageView : MonoBehaviour
{
	public Texture2D TextureDamage;
    float hitalpha;

    public void Damage(bool isBossAttack)
    {
        MouseLooking ml = gameObject.GetComponent<MouseLooking>();
        if (ml != null) ml.Stun(isBossAttack ? 50 : 10);

        hitalpha = 1;
    }

    void OnGUI()
    {
        // The alpha starts at 1 on a hit and loses 1% of its value on each OnGUI call.
        hitalpha += (0 - hitalpha) / 100;
        GUI.color = new Color(1, 1, 1, hitalpha);

        if(TextureDamage)
        {
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), TextureDamage);
        }
    }
}
