/*
 * Fades a TextMesh after a CD delay and may grow it as it fades. It moves the text from Pos toward
 * Loc as alpha falls, then destroys its object once the text is fully transparent.
 */
using UnityEngine;
[System.Serializable]
public class ExpanderText_Code:MonoBehaviour
{
	public float CD;
	public Vector3 Pos;
	public Vector3 Loc;
	public bool  EXPAND;
	public virtual void  Start ()
	{
		Pos = transform.localPosition;
		
		if (Loc == Vector3.zero) {
			Loc = Pos;
		}
	}
	
	public virtual void  Update ()
	{
		if (CD > 0) {
			// Dividing by timeScale undoes time scaling: at timeScale 0.5 the halved deltaTime is
			// doubled, so the delay and fade run in real seconds.
			CD -= Time.deltaTime * (1 / Time.timeScale);
		} else {
			if (((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).color.a > 0) {
				var newAlpha = ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).color.a - Time.deltaTime * (1 / Time.timeScale);
				var alphaRGBA = ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).color;
				alphaRGBA.a = newAlpha;
				((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).color = alphaRGBA;
				
				if (EXPAND) {
					var xscale = gameObject.transform.localScale.x + 0.3f * (Time.deltaTime * (1 / Time.timeScale));
					var xScaleV = gameObject.transform.localScale;
					xScaleV.x = xscale;
					gameObject.transform.localScale = xScaleV;

					var yscale = gameObject.transform.localScale.y + 0.3f * (Time.deltaTime * (1 / Time.timeScale));
					var yScaleV = gameObject.transform.localScale;
					yScaleV.y = yscale;
					gameObject.transform.localScale = yScaleV;
				}
				
				// Alpha 1 places the text at Pos, alpha 0 at Loc, and values between slerp along
				// the way.
				transform.localPosition = Vector3.Slerp( Loc, Pos, ((TextMesh)this.gameObject.GetComponent(typeof(TextMesh))).color.a );
			} else {
				Object.Destroy(this.gameObject);
			}
		}
	}
}
