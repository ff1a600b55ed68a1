// Stand-in for Unity's cameras and immediate GUI (UnityEngine): a pinhole projection over the
// screen, and GUI calls that keep the texts drawn. Nothing is rendered. Only what the game's scripts
// call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The first enabled camera tagged MainCamera.
		public static Camera main
		{
			get { return Engine.All<Camera>().Find(camera => camera.CompareTag("MainCamera")); }
		}

		float focalLength
		{
			get { return (float)(Screen.height / 2 / Math.Tan(fieldOfView * Math.PI / 360)); }
		}

		// Pixels from the bottom left, and the depth in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + local.x * focalLength / local.z, Screen.height / 2f + local.y * focalLength / local.z, local.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 direction = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, focalLength);
			return new Ray(transform.position, transform.rotation * direction);
		}
	}

	public static class GUI
	{
		// (host) The texts drawn in the last frame.
		public static List<string> texts = new List<string>();

		public static string TextArea(Rect position, string text)
		{
			texts.Add(text);
			return text;
		}

		public static void Box(Rect position, string text)
		{
			texts.Add(text);
		}

		// True on the frame the left mouse button goes down inside it; GUI y runs from the top.
		public static bool Button(Rect position, string text)
		{
			texts.Add(text);
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public static class GUILayout
	{
		internal static float top;

		// One column from the top left.
		public static bool Button(string text)
		{
			top += 20;
			return GUI.Button(new Rect(0, top - 20, 100, 20), text);
		}
	}

	public class GUIElement : Behaviour
	{
		public Rect pixelInset;

		// The transform's x and y are fractions of the screen.
		public Rect GetScreenRect()
		{
			Vector3 position = transform.position;
			return new Rect(position.x * Screen.width + pixelInset.x, position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}
}
