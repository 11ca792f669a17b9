/*
 * Runs the in-game clock and the day lighting. Each fixed step adds gameSpeed game seconds per
 * real second and rolls seconds into minutes and minutes into hours. Each new hour may trigger the
 * daily report at 1 PM, light jobs at 6 and wages at 6 PM. It then sets new light targets that
 * LightSmoother blends toward over two seconds.
 */
using UnityEngine;

public class Timer : MonoBehaviour {
	
	public TextMesh mainTimer;
	public TextMesh subTimer;
	
	public float gameSpeed;
	
	float seconds;
	int minutes;
	public int hours;
	public bool isPM;
	string pmString = " AM";
	
	public float q;
	public Light directionalLight;
	public float startDirectional;
	public float targetDirectional;	
	
	public mset.Sky sky;
	public float startSky;
	public float targetSky;
	
	void FixedUpdate () {
		
		// Minutes are not zero padded, so five past seven shows as 7:5 AM. The text is written
		// before this step's advance.
		mainTimer.text = hours + ":" + minutes + pmString;
		subTimer.text = hours + ":" + minutes + pmString;
		
		seconds += Time.deltaTime * gameSpeed;
		
		if(seconds >= 60f) {
			// Any excess over 60 is dropped rather than carried into the next minute.
			seconds = 0f;
			minutes++;
		}
		
		if(minutes >= 60) {
			minutes = 0;
			hours++;
			
			// After 12 comes 1 and AM/PM flips, before the hour's events, so 1 PM is seen.
			if(hours >= 13) {
				hours = 1;
				
				if (isPM) {
					isPM = false;
					pmString = " AM";
				}
				
				else if (!isPM) {
					isPM = true;
					pmString = " PM";
				}
			}
			
			if(hours == 1 && isPM) {
				GetComponent<PurchaseCentral>().DailyReport();
			}
			
			if(hours == 6) {
				
				QueryLights();
				
				if(isPM) {
					GetComponent<EmploymentMaster>().PayWage();
				}
				
			}
			
			AdjustBrightness();
		}
		
		LightSmoother();
		
	}
	
	
	void LightSmoother () {
	
		
		// q climbs 0.5 per second, so each blend from the old intensity to the new target takes 2
		// s.
		q += Time.deltaTime * 0.5f;
		
		q = Mathf.Clamp(q, 0f, 1f);
		
		directionalLight.intensity = Mathf.Lerp(startDirectional, targetDirectional, q);
		
		sky.MasterIntensity = Mathf.Lerp(startSky, targetSky, q);		
		
	}
	
	void AdjustBrightness () {
		
		startDirectional = directionalLight.intensity;
		startSky = sky.MasterIntensity;
		
		q = 0f;
		
		// Hours with no entry keep the previous targets, so the lighting holds at its current
		// level.
		if(!isPM) {
			
			if(hours == 4) {
				targetDirectional = 0.05f;
				targetSky = 0.05f;
			}
			
			if(hours == 5) {
				targetDirectional = 0.1f;
				targetSky = 0.08f;
			}
			
			if(hours == 6) {
				targetDirectional = 0.2f;
				targetSky = 0.1f;
			}
			
			if(hours == 7) {
				targetDirectional = 0.8f;
				targetSky = 0.3f;
			}
			
			if(hours == 8) {
				targetDirectional = 1f;
				targetSky = 0.4f;
			}
			
			if(hours == 9) {
				targetDirectional = 1.2f;
				targetSky = 0.5f;
			}
			
			if(hours == 10) {
				targetDirectional = 1.4f;
				targetSky = 0.5f;
			}
			
			if(hours == 11) {
				targetDirectional = 1.5f;
				targetSky = 0.5f;
			}
			
		}
		
		if(isPM) {
			
			if(hours == 1) {
				targetDirectional = 1.8f;
				targetSky = 0.6f;
			}
			
			if(hours == 4) {
				targetDirectional = 1.6f;
				targetSky = 0.5f;
			}
			
			if(hours == 5) {
				targetDirectional = 1.5f;
				targetSky = 0.3f;
			}
			
			if(hours == 6) {
				targetDirectional = 1f;
				targetSky = 0.2f;
			}
			
			if(hours == 7) {
				targetDirectional = 0.5f;
				targetSky = 0.1f;
			}
			
			if(hours == 8) {
				targetDirectional = 0f;
				targetSky = 0.05f;
			}
			
		}
		
	}
	
	void QueryLights () {
		
		GameObject[] lights = GameObject.FindGameObjectsWithTag("Light");
		
		foreach (GameObject lig in lights) {
			
			// At 6 PM each light that is off gets a turnLightOn job, and at 6 AM each light that
			// is on gets a turnLightOff job. Every Light-tagged object needs a LightController.
			if (isPM && lig.GetComponent<LightController>().isOn == false) {
				GetComponent<JobQueue>().AddJob(JobQueue.jobType.turnLightOn, lig);
			}

			if (!isPM && lig.GetComponent<LightController>().isOn == true) {
				GetComponent<JobQueue>().AddJob(JobQueue.jobType.turnLightOff, lig);
			}
			
		}
			
		
	}
	
}
