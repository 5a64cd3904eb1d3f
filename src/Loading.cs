using UnityEngine;

// The loading scene's script: it loads the level that its caller named.
public class Loading : MonoBehaviour
{
	public static bool loadNow;
	public static string levelName;

	void Start()
	{
		Application.LoadLevel(levelName);
	}
}
