/*
 * Plays the splash sound and sizes the main camera to the screen's aspect ratio. After two seconds
 * it shows a loading screen and loads MenuScene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Splash_Code : MonoBehaviour {
        public virtual System.Collections.IEnumerator Start () {
		if (PlayerPrefs.GetInt("Sound") == 1) AudioSource.PlayClipAtPoint(Resources.Load("SFX/SplashScreen", typeof(AudioClip)) as AudioClip, transform.position);

		float width = camera.pixelWidth;
		float height = camera.pixelHeight;
		// Wider screens get a smaller size, clamped to between 5 and 7. For example, 1024x768
		// gives 11-3=8, clamped to 7, and 1920x1080 gives 11-7=4, clamped to 5.
		float diff = 11-Mathf.Floor((width/height-1)*10);
		if (diff > 7) diff = 7;
		else if (diff < 5) diff = 5;

		Camera.main.orthographicSize = diff;

		yield return new WaitForSeconds(2);
		Instantiate(Resources.Load("System/LoadingScreen"), new Vector3(transform.position.x, transform.position.y, -5), Quaternion.identity);
		// Waits one frame so the loading screen is created before the scene load starts.
		yield return null;
		Application.LoadLevel("MenuScene");
	}
}
