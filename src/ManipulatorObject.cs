/*
 * Describes a manipulator zone and the change it applies to particles. The zone is either box
 * bounds in the transform's local space or a sphere of radius size around the transform's
 * position. It also carries a strength, a layer mask, an enabled flag and a ManipulatorProperty
 * that holds the velocity, color, size and transition settings. Clone gives a copy with its own
 * property but the same transform.
 */
using UnityEngine;

[System.Serializable]
public class ManipulatorObject{
	// Manipulator
	public MANIPULATORTYPE type;
	public ManipulatorProperty property;
	public LayerMask affects;
	public Transform transform;
	public MANIPULATORSHAPE shape;
	public float size;
	public Bounds bounds;
	public float strength;
	public bool enabled = true;
	
	// Methods	
	public virtual bool Contains(Vector3 position){		
		if(shape == MANIPULATORSHAPE.Box){
			// The world point is converted into the transform's local space before the bounds
			// test, so the box moves, rotates and scales with the transform.
			return bounds.Contains( transform.InverseTransformPoint( position ) );
		}else{
			// The distance test is strict, so a point exactly size units away counts as outside.
			return Vector3.Distance( position, transform.position ) < size;
		}
	}
	
	public virtual ManipulatorObject Clone(){
		ManipulatorObject newManipulator = new ManipulatorObject();
		newManipulator.type = type;
		// The property is cloned so that editing the copy's settings leaves the original alone,
		// while transform stays a shared reference.
		newManipulator.property = property.Clone();
		newManipulator.affects = affects;
		newManipulator.transform = transform;
		newManipulator.size = size;
		newManipulator.shape = shape;
		newManipulator.bounds = bounds;
		newManipulator.strength = strength;	
		newManipulator.enabled = enabled;
		
		return newManipulator;
	}
}

[System.Serializable]
public class ManipulatorProperty{
	public MANIPULATORPROPERTYTYPE type;
	public MANIPULATORPROPERTYTRANSITION transition;		
	public Vector3 velocity;
	public Color color;
	public float size;
	public bool useLocalRotation;	
	public bool onlyColorInRange;
	public bool keepColorAlphas;

	/// <summary>
	/// Defaults are opaque white, size 1, and both color flags on.
	/// </summary>
	public ManipulatorProperty(){
		color = new Color(1,1,1,1);
		
		size = 1f;	
		onlyColorInRange = true;
		keepColorAlphas = true;
	}
	
	public virtual ManipulatorProperty Clone(){
		ManipulatorProperty newProperty = new ManipulatorProperty();
		newProperty.type = type;
		newProperty.transition = transition;		
		newProperty.velocity = velocity;
		newProperty.color = color;
		newProperty.size = size;
		newProperty.useLocalRotation = useLocalRotation;				
		newProperty.onlyColorInRange = onlyColorInRange;
		newProperty.keepColorAlphas = keepColorAlphas;
		
		return newProperty;
	}
}
