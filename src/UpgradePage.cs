using UnityEngine;

public class UpgradePage : MonoBehaviour {

	RaycastHit hit;
	Ray ray;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	if (Input.GetMouseButtonDown (0)) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray, out hit))
			{
			// Name match is exact and case-sensitive.
			if (hit.transform.name == "play") {
						// Statics survive the scene change, so set them before LoadLevel.
						Loading.loadNow = false;
						Loading.levelName = "MainGame";
						Application.LoadLevel ("loading");
							}
						}
				}
	
	}
}
