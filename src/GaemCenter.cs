/*
 * On the iPhone player, keeps this object across scene loads, asks KTGameCenter to authenticate
 * and logs the results its callbacks report. OnEnable starts a coroutine that attaches four
 * logging handlers half a second later, and OnDisable detaches them. On any other platform, Start
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class GaemCenter:MonoBehaviour
{
	public virtual void  Start ()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			// Keeps the object and its subscriptions alive through later scene loads.
			Object.DontDestroyOnLoad (this.gameObject);
			KTGameCenter.SharedCenter().Authenticate ();
		} else {
			Object.Destroy (this.gameObject);
		}
	}
	
	public virtual void  OnEnable ()
	{
		// OnEnable runs before Start, and the coroutine waits 0.5 seconds, so the handlers attach
		// after Authenticate is called. Disabling the object within that half second stops the
		// coroutine before any handler attaches.
		StartCoroutine ("RegisterForGameCenter");
	}
	
	public virtual void  OnDisable ()
	{
		// New delegates for the same method and instance compare equal, so these removals match
		// the additions in RegisterForGameCenter.
		KTGameCenter.SharedCenter ().GCUserAuthenticated -= new KTGameCenter.UserAuthenticatationDelegate(this.GCAuthentication);
		KTGameCenter.SharedCenter ().GCScoreSubmitted -= new KTGameCenter.ScoreSubmissionDelegate(this.ScoreSubmitted);
		KTGameCenter.SharedCenter ().GCAchievementSubmitted -= new KTGameCenter.AchievementSubmissionDelegate(this.AchievementSubmitted);
		KTGameCenter.SharedCenter ().GCAchievementsReset -= new KTGameCenter.ResetAchievementsDelegate(this.AchivementsReset);
	}
	
	public virtual IEnumerator RegisterForGameCenter ()
	{
		yield return new WaitForSeconds(0.5f);
		KTGameCenter.SharedCenter().GCUserAuthenticated += new KTGameCenter.UserAuthenticatationDelegate(this.GCAuthentication);
		KTGameCenter.SharedCenter ().GCScoreSubmitted += new KTGameCenter.ScoreSubmissionDelegate(this.ScoreSubmitted);
		KTGameCenter.SharedCenter ().GCAchievementSubmitted += new KTGameCenter.AchievementSubmissionDelegate(this.AchievementSubmitted);
		KTGameCenter.SharedCenter ().GCAchievementsReset += new KTGameCenter.ResetAchievementsDelegate(this.AchivementsReset);
	}
	
	public virtual void  GCAuthentication (string status)
	{
		Debug.Log ("delegate call back status= " + status);
	}
	
	public virtual void  ScoreSubmitted (string leaderboardId, string error)
	{
		Debug.Log ("score submitted with id " + leaderboardId + " and error= " + error);
	}
	
	public virtual void  AchievementSubmitted (string achId, string error)
	{
		Debug.Log ("achievement submitted with id " + achId + " and error= " + error);
	}
	
	public virtual void  AchivementsReset (string error)
	{
		Debug.Log ("Achievment reset with error= " + error);
	}
}
