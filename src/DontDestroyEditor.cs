using UnityEngine;

public class DontDestroyEditor : MonoBehaviour {
	//references instance's this type
	private static GameObject _instance;
	
	void Start () {
		//saves itself from death
		DontDestroyOnLoad(this);
		
		if (_instance == null)
		{
			//sets reference equal to itself
			_instance = gameObject;
		}
		else
		{
			//if reference exists, trigger activation sequence
			_instance.SetActive(true);
			
			//destroys this copy
			Destroy(gameObject);
		}
	}
}
