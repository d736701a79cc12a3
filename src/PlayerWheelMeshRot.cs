/*
 * Turns child 5 about its local z to follow the Horizontal steering axis, keeping its starting x
 * and y angles.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class PlayerWheelMeshRot : MonoBehaviour {

    private Transform wheelMesh;
    private Vector3 tempRot = Vector3.zero;

    void Awake () {
        wheelMesh = transform.GetChild(5);
        tempRot = wheelMesh.localEulerAngles;
    }

    void FixedUpdate () {
        // Input from -1 to 1 maps to 270 to -270 degrees; for example, 0.5 gives -135.
        tempRot.z = -CrossPlatformInputManager.GetAxis("Horizontal") * 270;
        wheelMesh.localRotation = Quaternion.Euler(tempRot);
    }
}
