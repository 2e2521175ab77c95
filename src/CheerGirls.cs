/*
 * Restarts the animation on every CheerGirls-tagged object when StartCheerGirls is called, through
 * a lazily found shared instance.
 */
using UnityEngine;

public class CheerGirls : MonoBehaviour {
	public GameObject[] cheerGirls;

	static CheerGirls _instance = null;
	// Use this for initialization
	void Start () {}

	public static CheerGirls SharedInstance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(CheerGirls)) as CheerGirls;
			}
			return _instance;
		}		
	}

	public void StartCheerGirls(){
		cheerGirls = GameObject.FindGameObjectsWithTag("CheerGirls");
		for(var i = 0; i < cheerGirls.Length; i++){
			// Stop before Play makes each clip restart from its beginning.
			cheerGirls[i].transform.animation.Stop();
			cheerGirls[i].transform.animation.Play();
		}
	
	}
}
