/*
 * Keeps one instance alive across scene loads through the static Instance and forwards event names
 * to an AnalyticsTracker on the same GameObject.
 */
using UnityEngine;
using UnityEngine.Analytics;

[DisallowMultipleComponent]
public class UnityAnalyticsController : MonoBehaviour
{
	public static UnityAnalyticsController Instance;

	AnalyticsTracker _analyticsTracker;
	
	void Awake ()
	{
		if(Instance == null)		
		{		
			Instance = this;			
			// Applied to this component; later copies find Instance already set.
			DontDestroyOnLoad(this);			
		}		
		else if (this != Instance)		
		{		
			// A duplicate destroys its whole GameObject and returns before looking up a tracker.
			Destroy(this.gameObject);		
			return;
		}

		_analyticsTracker = GetComponent<AnalyticsTracker>();	
    }
	
	void Start ()
	{
	}
	
	public void TriggerEvent(string eventName)
	{
		// The name is written onto the shared tracker before triggering, so it stays set for later
		// events.
		_analyticsTracker.eventName = eventName;
		_analyticsTracker.TriggerEvent();
	}
}
