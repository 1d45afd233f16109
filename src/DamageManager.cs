/*
 * Forwards a hit to the Status component on a linked body object, scaling both damage and velocity
 * by GameManager's global multiplier, so 100 damage at a multiplier of 1.5 arrives as 150.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour
{

    public GameObject body;

    public void ApplyDamage(float damage, Vector3 velosity)
    {
        // With no body linked, or no Status on it, the hit is silently dropped.
        if (body != null)
        {
            Status _status = body.GetComponent<Status>();
         
            float dmgMult = GameManager.GetDamageMult();
          
         if (_status != null)
            {
                body.GetComponent<Status>().ApplyDamage(damage * dmgMult, velosity* dmgMult, false);
            }

       

        }
    }
}
