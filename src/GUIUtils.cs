using UnityEngine;

public class GUIUtils
{
	// The scene's GUITextures are laid out for an 800 x 480 screen.
	public static GUITexture FindAndFit(string name)
	{
		GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		// On a 1600 x 960 screen an 80 x 40 inset becomes 160 x 80.
		float w = Screen.width / 800f, h = Screen.height / 480f;
		texture.pixelInset = new Rect(inset.x * w, inset.y * h, inset.width * w, inset.height * h);
		return texture;
	}
}
