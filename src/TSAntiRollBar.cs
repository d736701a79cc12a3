/*
 * Each physics step gives two wheels opposite forces from their compression gap; 0.3 against 0.1
 * at 6000 gives 1200 and -1200.
 */
using UnityEngine;

public class TSAntiRollBar : MonoBehaviour {

    //Scripts
    public TSSimpleCar_Wheel wheel1;
    public TSSimpleCar_Wheel wheel2;


	//Properties
	public float coefficient = 6000;

	//Methods
	void FixedUpdate()
	{

		float antiRollForce = (wheel1.compression - wheel2.compression) * coefficient;
		wheel1.AntiRollBarForce = antiRollForce;
		wheel2.AntiRollBarForce = -antiRollForce;
	}
}
