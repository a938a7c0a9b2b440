/*
 * Keeps an infinite plane through a transform's position, facing the transform's up axis.
 * UpdatePlane refreshes it, and Clone copies the plane while sharing the transform.
 */
using UnityEngine;

[System.Serializable]
public class PlaygroundCollider
{
	public bool enabled = true;
	public Transform transform;
	
	public Plane plane = new Plane();
	
	public virtual void UpdatePlane(bool delta){
		
		// Without a transform, the plane keeps its previous values.
		if(!transform)
			return;
			
		plane.SetNormalAndPosition(transform.up, transform.position);
	}

	public virtual PlaygroundCollider Clone(){
		PlaygroundCollider clone = new PlaygroundCollider();
		clone.enabled = this.enabled;
		clone.transform = this.transform;
		clone.plane = new Plane(this.plane.normal, this.plane.distance);
		return clone;
	}
}
