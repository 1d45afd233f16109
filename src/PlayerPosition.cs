/*
 * Holds inspector links to the assist, soldier and weapon parent transforms.
 */
using UnityEngine;

public class PlayerPosition : MonoBehaviour {

    public Transform AssistParent;
    public Transform SoldierParent;
    public Transform WeaponParent;
}
