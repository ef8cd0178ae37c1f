// Stand-in for the share plug-in's Diffusion component: the native share sheet is a device service
// and is not rebuilt. Share hands on what the share sheet would receive, written to the log.
using UnityEngine;

public class Diffusion : MonoBehaviour
{
	public void Share(string text, string url, string imagePath)
	{
		Debug.Log("Share text: " + text);
		Debug.Log("Share url: " + url);
		Debug.Log("Share image: " + imagePath);
	}
}
