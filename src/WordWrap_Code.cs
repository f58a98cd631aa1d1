/*
 * On Start, rewraps this object's TextMesh text into lines of at most Amt characters, using 50
 * when Amt is left at 0. A single longer word still gets a line of its own.
 */
using UnityEngine;

[System.Serializable]
public class WordWrap_Code : MonoBehaviour {
	public int Amt;
	public virtual void Start () {
		if (Amt == 0) Amt = 50;
		string input = (gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text;
		(gameObject.GetComponent(typeof(TextMesh)) as TextMesh).text = WordWrap(input);
	}
		public virtual string WordWrap(string input) {
		string[] words = input.Split(" "[0]);
		string newText = "";
		string testLine = "";
		string space = " ";
		foreach(string word in words) {
			string candidate = testLine + space + word;
			if(candidate.Length > Amt) {
				newText = newText + testLine + "\n";
				testLine = word;
			} 
			else {
				testLine = candidate;
			}
		}
		newText += testLine;
		// Drops the leading space that the first line is built with.
		return newText.Substring(1, newText.Length-1);
	}
}
