/*
 * Drives the CrossPlatformInput axes from on-screen buttons and, in tilt mode, from the
 * accelerometer, and swaps each button's pressed and released graphics by CanvasGroup alpha. Gas
 * and brake share the Vertical axis, the handbrake uses Jump, and steering uses Horizontal. Brake
 * and handbrake presses also switch the car's brake lights through the PlayerCarLights passed to
 * SetLightScript, which must be set before any of those four handlers run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityStandardAssets.CrossPlatformInput;

public class MobileControls : MonoBehaviour
{

    private PlayerCarLights lightScript;

    [SerializeField]
    private CanvasGroup leftArrow, rightArrow, gas_aDown, gas_bDown, gas_cDown, brake_aDown, brake_bDown, brake_cDown, handbrake_aOn, handbrake_bOn, handbrake_cOn, gas_aUp, gas_bUp, gas_cUp, brake_aUp, brake_bUp, brake_cUp, handbrake_aOff, handbrake_bOff, handbrake_cOff;
    /// <summary>
    /// Starts every control in its released look and zeroes both driving axes so no earlier input
    /// carries over.
    /// </summary>
    void Awake()
    {

        gas_aDown.alpha = 0f;
        gas_bDown.alpha = 0f;
        gas_cDown.alpha = 0f;
        gas_aUp.alpha = 1f;
        gas_bUp.alpha = 1f;
        gas_cUp.alpha = 1f;

        brake_aDown.alpha = 0f;
        brake_bDown.alpha = 0f;
        brake_cDown.alpha = 0f;
        brake_aUp.alpha = 1f;
        brake_bUp.alpha = 1f;
        brake_cUp.alpha = 1f;

        handbrake_aOn.alpha = 0f;
        handbrake_bOn.alpha = 0f;
        handbrake_cOn.alpha = 0f;
        handbrake_aOff.alpha = 1f;
        handbrake_bOff.alpha = 1f;
        handbrake_cOff.alpha = 1f;

        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
    }

    void Update()
    {
        // Control type 1 steers by device tilt and overwrites Horizontal every frame, so the arrow
        // buttons have no lasting effect then; other types leave Horizontal to the buttons.
        switch (MenuManager.ControlType) {
            case 1:
                CrossPlatformInputManager.SetAxis("Horizontal", Input.acceleration.x);
                break;
            
        }
    }

    /// <summary>
    /// Turns the reverse and brake lights off so they start in a known state once the car exists.
    /// </summary>
    public void SetLightScript (PlayerCarLights script) {
        lightScript = script;
        lightScript.ReverseLightsOff();
        lightScript.BrakeLightsOff();
    }

    public void GasDown()
    {

        CrossPlatformInputManager.SetAxis("Vertical", 1f);
        gas_aDown.alpha = 1f;
        gas_bDown.alpha = 1f;
        gas_cDown.alpha = 1f;
        gas_aUp.alpha = 0f;
        gas_bUp.alpha = 0f;
        gas_cUp.alpha = 0f;
    }

    public void GasUp()
    {
        // Vertical is shared with the brake, so releasing gas zeroes it even while the brake is
        // still held.
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        gas_aDown.alpha = 0f;
        gas_bDown.alpha = 0f;
        gas_cDown.alpha = 0f;
        gas_aUp.alpha = 1f;
        gas_bUp.alpha = 1f;
        gas_cUp.alpha = 1f;
    }

    public void BrakeDown()
    {
        CrossPlatformInputManager.SetAxis("Vertical", -1f);
        lightScript.BrakeLightsOn();
        brake_aDown.alpha = 1f;
        brake_bDown.alpha = 1f;
        brake_cDown.alpha = 1f;
        brake_aUp.alpha = 0f;
        brake_bUp.alpha = 0f;
        brake_cUp.alpha = 0f;
    }

    public void BrakeUp()
    {
        CrossPlatformInputManager.SetAxis("Vertical", 0f);
        lightScript.BrakeLightsOff();
        brake_aDown.alpha = 0f;
        brake_bDown.alpha = 0f;
        brake_cDown.alpha = 0f;
        brake_aUp.alpha = 1f;
        brake_bUp.alpha = 1f;
        brake_cUp.alpha = 1f;
    }

    public void HandbrakeOn()
    {
        CrossPlatformInputManager.SetAxis("Jump", 1f);
        // Engaging the handbrake lights the same brake lights as the foot brake, and HandbrakeOff
        // turns them off even if the brake is held.
        lightScript.BrakeLightsOn();
        handbrake_aOn.alpha = 1f;
        handbrake_bOn.alpha = 1f;
        handbrake_cOn.alpha = 1f;
        handbrake_aOff.alpha = 0f;
        handbrake_bOff.alpha = 0f;
        handbrake_cOff.alpha = 0f;
    }

    public void HandbrakeOff()
    {
        CrossPlatformInputManager.SetAxis("Jump", 0f);
        lightScript.BrakeLightsOff();
        handbrake_aOn.alpha = 0f;
        handbrake_bOn.alpha = 0f;
        handbrake_cOn.alpha = 0f;
        handbrake_aOff.alpha = 1f;
        handbrake_bOff.alpha = 1f;
        handbrake_cOff.alpha = 1f;
    }

    
    public void LeftArrowDown()
    {
        CrossPlatformInputManager.SetAxis("Horizontal", -1f);
        leftArrow.alpha = 1f;
    }

    public void LeftArrowUp()
    {
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        // Released arrows stay faintly visible at 0.3 alpha rather than being hidden.
        leftArrow.alpha = 0.3f;
    }

    public void RightArrowDown()
    {
        CrossPlatformInputManager.SetAxis("Horizontal", 1f);
        rightArrow.alpha = 1f;
    }

    public void RightArrowUp()
    {
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        rightArrow.alpha = 0.3f;
    }
    
}
