using UnityEngine;

public class FlyEnergyUI : MonoBehaviour
{
	private IconCutOffBlendModifier modifier;
	private FlightStatus flightStatus;

	// Use this for initialization
	void Start ()
	{
		modifier = GetComponent<IconCutOffBlendModifier> ();
	}

	// Update is called once per frame
	void Update ()
	{
		// Energy is shown only while flying; the FlightStatus lookup is cached after the first
		// flight frame.
		if (Player.sharedPlayer () != null && Player.sharedPlayer ().isFlight) {
			if (flightStatus == null)
				flightStatus = Player.sharedPlayer ().GetComponent<FlightStatus> ();

			// Energy value drives the icon's alpha directly.
			modifier.alpha = flightStatus.GetFlightEnergy ();
		}
	}
}
