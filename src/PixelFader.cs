/*
 * Static control of a screen fade overlay. InitFadingPixel loads the FadePixel resource, parents
 * it just in front of the camera and caches its sprite renderer and Animation. The other methods
 * set its alpha or play the FadeWhite or FadeBlack clips, and they read these static fields, so
 * Init must run first.
 */
using UnityEngine;

public class PixelFader : MonoBehaviour {

	public static SpriteRenderer pixelFader;
	public static Animation pixelFaderAnim;
	
	
	public static void InitFadingPixel(Camera cam)
	{
		GameObject fadePixel = (GameObject)Instantiate(Resources.Load("FadePixel"));
		fadePixel.transform.parent = cam.gameObject.transform;
		fadePixel.transform.localPosition = new Vector3(0,0,0.1f);
		
		pixelFader = fadePixel.GetComponent<SpriteRenderer>();
		
		pixelFaderAnim = fadePixel.GetComponent<Animation>();
	}
	
	
	public static void FadeHalf()
	{
		Debug.Log("HalfFade");
		Color newC = pixelFader.color;
		newC.a = 0.5f;
		pixelFader.color = newC;
	}
	
	public static void SetAnimation()
	{
		Debug.Log("Pix AnimTest");
		pixelFaderAnim.Play("FadeBlack");
	}
	
	public static void SetFading(float value)
	{
		Debug.Log("SetFading " + value + " " + pixelFader.name);
		Color newC = pixelFader.color;
		newC.a = value;
		pixelFader.color = newC;
	}
	
	public static void FadeIn()
	{
		StartAnim (0);
	}
	
	public static void FadeOut()
	{
		StartAnim (1);
	}

	static void StartAnim(int animID)
	{
		// FadeIn passes 0 for FadeWhite, and FadeOut passes 1 for FadeBlack.
		if(animID%2 == 0)
		{
			pixelFaderAnim.Play("FadeWhite");
		}
		else if(animID%2 == 1)
		{
			pixelFaderAnim.Play("FadeBlack");
		}
	}
}
