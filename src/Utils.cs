/*
 * Scales coordinates from an 800 by 480 layout to the real screen; for example, getX(400) on a
 * 1920-wide screen gives 960.
 */
using UnityEngine;

public class Utils
{

	public Utils()
	{
	}
	public static float getX(float valX)
	{
		float val = (valX) / 800f * 100;
				return ((val) / 100f) * Screen.width;
	}
	public static float getY(float valY)
	{
		float val = (valY) / 480f * 100;
		return ((val) / 100f) * Screen.height;
	}
	
	public bool isBackKeyPressed(){
		return Input.GetKeyDown (KeyCode.Escape);
	}
		
}
