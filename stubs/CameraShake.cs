// A plain stand-in for the Camera Shake asset (Thinksquirrel): a shake lasts one frame per shake,
// then its callback runs; it counts the shakes started.
using System;
using UnityEngine;

namespace Thinksquirrel.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        public enum ShakeType
        {
            CameraMatrix
        }

        public int shakeCount;
        int framesLeft;
        Action done;

        public void Shake(ShakeType shakeType, int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float uiShakeModifier, bool multiplyByTimeScale, Action callback = null)
        {
            shakeCount++;
            framesLeft = numberOfShakes;
            done = callback;
            Debug.Log(name + " camera shakes " + numberOfShakes + " times by " + shakeAmount);
        }

        void Update()
        {
            if (framesLeft > 0 && --framesLeft == 0)
            {
                var callback = done;
                done = null;
                callback?.Invoke();
            }
        }
    }
}
