/*
 * Connects to Tapjoy at start. On Android, it attaches the thread to the JVM and requests a
 * connection with the AppID and SecretKey set on the component. On every platform, it then asks
 * for tap points and a display ad. The success and failure handlers for the connection only log.
 */
using UnityEngine;

public class TapjoySample : MonoBehaviour
{
	public string AppID;
	public string SecretKey;
	
	void Start()
    {
		if (Application.platform == RuntimePlatform.Android)
		{
			// The thread must be attached to the Java VM before the plugin's Android calls can run
			// on it.
			AndroidJNI.AttachCurrentThread();
		}
		TapjoyPlugin.EnableLogging(true);
		
		if (Application.platform == RuntimePlatform.Android)
		{
			// The connect request is sent only on Android.
			TapjoyPlugin.RequestTapjoyConnect(AppID,SecretKey);
		}
		
		TapjoyPlugin.GetTapPoints();
		TapjoyPlugin.GetDisplayAd ();
	}
	
	void OnEnable()
	{
		Debug.Log("C#: Awaking and adding Tapjoy Events");
		// Subscribed in OnEnable and removed in OnDisable, so re-enabling subscribes again.
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
	}
	
	void OnDisable()
	{
		Debug.Log("C#: Disabling and removing Tapjoy Events");
		TapjoyPlugin.connectCallSucceeded -= HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed -= HandleTapjoyConnectFailed;
	}
	
	public void HandleTapjoyConnectSuccess()
	{
		Debug.Log("C#: HandleTapjoyConnectSuccess");
	}
	
	public void HandleTapjoyConnectFailed()
	{
		Debug.Log("C#: HandleTapjoyConnectFailed");
	}
}
