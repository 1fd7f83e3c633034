/*
 * Each frame, while Globals.Goal is 0 and Globals.CamFollow is 1, eases the camera toward the
 * object tagged "Followthis", offset by 40 on x and 141 on y.
 */
using UnityEngine;
using System;

[Serializable]
public class CameraWatch : MonoBehaviour {

	private Transform target;
	public float smooth = 5f;
	
	
	
	public virtual  void  Update () {
		target = GameObject.FindGameObjectWithTag("Followthis").transform;
		if(Globals.Goal == 0 && Globals.CamFollow == 1){ 
			this.transform.position = new Vector3 (Mathf.Lerp(this.transform.position.x , target.position.x + 40, Time.deltaTime * smooth ),this.transform.position.y,this.transform.position.z);
			this.transform.position = new Vector3 (this.transform.position.x ,Mathf.Lerp(this.transform.position.y , target.position.y + 141, Time.deltaTime * smooth ),this.transform.position.z);
			// Z blends by a fixed 0.1 per frame, not scaled by frame time, starting 30 below the
			// current z.
			this.transform.position = new Vector3 (this.transform.position.x ,this.transform.position.y,Mathf.Lerp(this.transform.position.z - 30 , target.position.z, 0.1f));
		}
	}
}
