// Stand-in for the iOS video player plug-in (a device plug-in, not rebuilt): it says which video it would play.
using UnityEngine;

public class IOSVideoPlayerBinding : MonoBehaviour
{
	public void PlayVideo(string videoFile)
	{
		Debug.Log("IOSVideoPlayerBinding would play " + videoFile);
	}
}
