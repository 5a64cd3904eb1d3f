using UnityEngine;

// The options and game-mode pages' Continue and Back, shown while either page enables this script.
public class OptionGui_page : MonoBehaviour
{
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	public static OptionGui_page mee;

	public void Start()
	{
		mee = this;
	}

	void OnEnable()
	{
		ContinueGui.enabled = true;
		BackGui.enabled = true;
	}

	void OnDisable()
	{
		ContinueGui.enabled = false;
		BackGui.enabled = false;
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0) && MenuPage.mee.OptionsHolder.activeInHierarchy && ContinueGui.GetScreenRect().Contains(Input.mousePosition))
		{
			MenuPage.mee.OptionsHolder.SetActive(false);
			enabled = false;
			MenuPage.mee.StartCoroutine("ShowGamemode");
		}
	}
}
