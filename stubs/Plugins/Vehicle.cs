// Stand-ins for the bike and car physics (BikeControl, CarDriving), the on-screen bike GUI (BikeGUI)
// and the MotionBlur image effect: plain components with the members the scripts read.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public class BikeSetting { public float shiftPower; }

	public float speed;
	public float curTorque;
	public int currentGear;
	public BikeSetting bikeSetting = new BikeSetting();
}

public class CarDriving : MonoBehaviour { }

public class BikeGUI : MonoBehaviour { }

public class MotionBlur : MonoBehaviour
{
	public float blurAmount;
}
