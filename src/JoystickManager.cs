/*
 * Defines empty Start and Update callbacks, so attaching it has no per-frame effect.
 */
using UnityEngine;

public class JoystickManager : MonoBehaviour {
    void Start() {
	
    }
    
    void Update() {
	
    }
}
