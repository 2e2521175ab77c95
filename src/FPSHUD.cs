using UnityEngine;

public class FPSHUD : MonoBehaviour
{
	public float updateInterval = 0.5F;
	private float accum;   // FPS accumulated over the interval
	private int frames ;   // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	void  Awake ()
	{
		useGUILayout = false;
	}
	
	/// <summary>
	/// Disables itself without a GUIText, so Update never touches a missing guiText.
	/// </summary>
	void  Start (){
		if (!guiText) {
			enabled = false;
			return;
		}
		timeleft = updateInterval;
	}
	
	void  Update ()
	{
		// No time passes while timeScale is 0, so those frames are not counted.
		if (Time.deltaTime == 0)
			return;
		timeleft -= Time.deltaTime;
		// Each frame's fps is scaled by timeScale, then averaged per interval. 30 frames at 60 fps
		// over 0.5 s shows "60.00 FPS".
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
// display two fractional digits (f2 format)
			float fps = accum/frames;
			string format = System.String.Format("{0:F2} FPS",fps);
			guiText.text = format;
			
			// Red below 10 fps, yellow below 30, green otherwise.
			if(fps < 10)
				guiText.material.color = Color.red;
			else if(fps < 30)
				guiText.material.color = Color.yellow;
			else
				guiText.material.color = Color.green;
			timeleft = updateInterval;
			accum = 0.0F;
			frames = 0;
		}
	}
}
