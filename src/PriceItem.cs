/*
 * Displays one price with a coin or money icon.
 */
using UnityEngine;

public class PriceItem : MonoBehaviour {
    public UILabel labelPrice;
    public UISprite spriteIcon;

    /// <summary>
    /// Clears the widget, then fills it from coin and then from money. When both are positive, the
    /// money values overwrite the coin ones. When both are zero or less the widget stays blank,
    /// which is how callers hide a price with Init(0, 0).
    /// </summary>
    public void Init(int coin, int money) {
        Reset();
        if (coin > 0) {
            if (labelPrice != null) {
                labelPrice.text = coin.ToString();
            }
            if (spriteIcon != null) {
                spriteIcon.spriteName = "coin";
            }
        }
        if (money > 0) {
            if (labelPrice != null) {
                labelPrice.text = money.ToString();
            }
            if (spriteIcon != null) {
                spriteIcon.spriteName = "money";
            }
        }
    }

    public void Reset() {
        if (labelPrice != null) {
            labelPrice.text = string.Empty;
        }
        if (labelPrice != null) {
            labelPrice.text = string.Empty;
        }
        if (spriteIcon != null) {
            spriteIcon.spriteName = string.Empty;
        }
    }

}
