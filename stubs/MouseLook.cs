// A stand-in for Standard Assets' MouseLook: the camera does not turn with the mouse here; GUIRender only switches it off.
using UnityEngine;

public class MouseLook : MonoBehaviour {
}
