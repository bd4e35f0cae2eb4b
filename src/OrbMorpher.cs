/*
 * Declares an empty behaviour; Load attaches it to the camera.
 */
using UnityEngine;

public class OrbMorpher : MonoBehaviour {
}
