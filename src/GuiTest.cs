/*
 * Each frame sets this object's GUITexture to someTexture.
 */
using UnityEngine;

public class GuiTest : MonoBehaviour {
	
	public Texture2D someTexture;
	
	
	void Update ()
	{
		guiTexture.texture = someTexture;
	}
	
}
