// A plain stand-in for Edy's Vehicle Physics (EVP): the car's speed moves at a fixed rate toward
// what the Vertical axis asks (the Jump axis brakes to 0), and the Rigidbody moves forward at it.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float maxSpeedForward = 40;
        public float maxSpeedReverse = 15;
        public float acceleration = 8;

        /// <summary>Metres a second, negative in reverse.</summary>
        public float speed { get; private set; }

        void FixedUpdate()
        {
            float input = CrossPlatformInputManager.GetAxis("Vertical");
            float target = input * (input < 0 ? maxSpeedReverse : maxSpeedForward);
            if (CrossPlatformInputManager.GetAxis("Jump") > 0)
            {
                target = 0;
            }
            float step = acceleration * Time.deltaTime;
            speed = Math.Clamp(target, speed - step, speed + step);
            var body = GetComponent<Rigidbody>();
            if (body != null)
            {
                body.velocity = transform.rotation * new Vector3(0, 0, 1) * speed;
            }
        }
    }

    public class VehicleCameraController : MonoBehaviour
    {
        public class SmoothFollowSettings
        {
            public float distance = 10;
            public float height = 5;
        }

        public Transform target;
        public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings();
    }
}
