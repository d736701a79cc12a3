using UnityEngine;

//class for drawing the GUI
public class ReporterGUI : MonoBehaviour
{
	/// <summary>
	/// Drawing is handed to the Reporter on the same GameObject, so this component needs one beside
	/// it.
	/// </summary>
	private Reporter reporter;

	// Use this for initialization
	void Awake()
	{
		
		reporter = gameObject.GetComponent<Reporter>();
	}

	/// <summary>
	/// OnGUI can run several times per frame, once per GUI event, and each call passes through to
	/// the Reporter.
	/// </summary>
	void OnGUI()
	{	
		reporter.OnGUIDraw();
	}
}
