/*
 * Bundles three curves so one time value yields a vector, with each component read from its own
 * curve. Clone rebuilds the curves from their keys, so edits to the copy stay separate.
 */
using UnityEngine;

[System.Serializable]
public class Vector3AnimationCurve{
		public AnimationCurve x;
		public AnimationCurve y;
		public AnimationCurve z;
		
		public virtual Vector3 Evaluate(float time){
			return new Vector3(x.Evaluate(time), y.Evaluate(time), z.Evaluate(time));
		}
		
		public virtual Vector3AnimationCurve Clone(){
			Vector3AnimationCurve newCurve = new Vector3AnimationCurve();
			newCurve.x = new AnimationCurve(x.keys);
			newCurve.y = new AnimationCurve(y.keys);
			newCurve.z = new AnimationCurve(z.keys);
			
			return newCurve;
		}
}
