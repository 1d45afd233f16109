/*
 * Holds a GUI skin that can be assigned in the inspector and has no behaviour of its own.
 */
using UnityEngine;

public class GunUI : MonoBehaviour
{
    public GUISkin skin;
}
