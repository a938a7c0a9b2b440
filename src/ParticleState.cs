/*
 * Builds a set of particle target points (positions, colors and normals) from an image, a mesh
 * with a texture, or a mesh alone, and Initialize picks which of these to use. An image gives one
 * point per kept pixel, laid out on the pixel grid, and a depthmap can then push those points
 * along z. Index getters wrap the index with a modulo over the cached lengths. GetPosition and
 * GetParentedPosition apply stateScale when they read, so the stored positions stay unscaled.
 * Clone copies the arrays but shares the assets and the transform.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ParticleState{
	[HideInInspector]
	Color32[] color;
	[HideInInspector]
	Vector3[] position;
	[HideInInspector]
	Vector3[] normals;
	
	public Texture2D stateTexture;	
	public Texture2D stateDepthmap;	
	public float stateDepthmapStrength = 1;
	
	public Mesh stateMesh;	
	
	public string stateName;	
	public float stateScale;	
	public Vector3 stateOffset;
	public Transform stateTransform;
	
	[HideInInspector]
	public bool initialized;

	/// <summary>
	/// The cached lengths act as the divisors for the wrapping getters, so they must match the
	/// arrays that ConstructParticles fills.
	/// </summary>
	[HideInInspector]
	public int colorLength;
	[HideInInspector]
	public int positionLength;

	public virtual void Initialize(){
		if(stateMesh == null && stateTexture != null){
			ConstructParticles(stateTexture,stateScale,stateOffset,stateName,stateTransform);
			// SetDepthmap runs after ConstructParticles because it edits the position array that
			// construction just built.
			if(stateDepthmap != null)
				SetDepthmap();
		}else if(stateMesh != null && stateTexture != null){
			ConstructParticles(stateMesh, stateTexture,stateScale,stateOffset,stateName,stateTransform);
		}else if(stateMesh != null && stateTexture==null){
			ConstructParticles(stateMesh,stateScale,stateOffset,stateName,stateTransform);
		}else{
			Debug.Log("State Texture or State Mesh returned null. Please assign an object to State: " + stateName + ".");
		}
		
		initialized = true;
	}

	public virtual void ConstructParticles(Texture2D image, float scale, Vector3 offset, string newStateName, Transform newStateTransform){
		List<Color32> tmpColors = new List<Color32>();
		List<Vector3> tmpPs = new List<Vector3>();
		
		color = Playground.GetPixels(image);
		
		bool buildAlpha = false;
		if(Playground.reference){
			buildAlpha = Playground.reference.buildZeroAlphaPixels;
		}
		
		int xPixel = 0, 
		    yPixel = 0;		
			
		// xPixel wraps at the image width, and yPixel steps up each time xPixel returns to 0. For
		// example, with width 4, the step after i=3 sets xPixel to 0 and yPixel to 1, so pixel 4
		// sits at (0,1).
		for(int i = 0; i < color.Length; i++){
			// Transparent pixels are dropped unless the Playground reference asks for them. The
			// kept pixels still keep their grid coordinates, so holes in the image stay as gaps.
			if (buildAlpha || color[i].a != 0){
				tmpColors.Add(color[i]);
				tmpPs.Add(new Vector3(xPixel,yPixel,0) + offset);
			}
			
			xPixel ++;
			xPixel %= image.width;
			
			if(xPixel == 0 && i != 0)
				yPixel ++;
		}
		
		color = tmpColors.ToArray();
		position = tmpPs.ToArray();
		
		tmpColors = null;
		tmpPs = null;
		
		// Points built from an image have no surface, so they all face Vector3.forward.
		normals = new Vector3[position.Length];
		for (int i = 0; i < normals.Length; i++)
		{
			normals[i] = Vector3.forward;
		}
		
		stateTransform = newStateTransform;		 	
		stateTexture = image;
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;		
		stateOffset = offset;
		stateName = newStateName;
		initialized = true;
	}	
	
	public virtual void ConstructParticles(Mesh mesh, Texture2D texture, float scale, Vector3 offset, string newStateName, Transform newStateTransform){
		position = mesh.vertices.Clone() as Vector3[];
		normals = mesh.normals.Clone() as Vector3[];
		Vector2[] uvs = mesh.uv.Clone() as Vector2[];
		// Each vertex takes the texture color sampled bilinearly at its UV.
		color = new Color32[uvs.Length];
		
		for(int i = 0; i < position.Length; i++){
			position[i] = position[i] + offset;
			color[i] = texture.GetPixelBilinear(uvs[i].x, uvs[i].y);
		}
		
		stateMesh = mesh;
		stateTransform = newStateTransform;		
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;		
		stateOffset = offset;
		stateName = newStateName;			
		initialized = true;
	}	
	
	public virtual void ConstructParticles(Mesh mesh, float scale, Vector3 offset, string newStateName, Transform newStateTransform){
		position = mesh.vertices.Clone() as Vector3[];
		normals = mesh.normals.Clone() as Vector3[];
		Vector2[] uvs = mesh.uv.Clone() as Vector2[];
		// With no texture, the colors stay at the Color32 default of transparent black.
		color = new Color32[uvs.Length];
		
		for(int i = 0; i < position.Length; i++){
			position[i] = position[i] + offset;
		}	
		
		stateMesh = mesh;
		stateTransform = newStateTransform;		
		colorLength = color.Length;
		positionLength = position.Length;
		stateScale = scale;		
		stateOffset = offset;
		stateName = newStateName;
		initialized = true;
	}
	
	/// <summary>
	/// Pixels are skipped under the same alpha rule as image construction, so p moves in step with
	/// the kept positions. Gray is the integer average of RGB. For example, gray 127 with strength
	/// 1 lowers z by 127/255, about 0.5.
	/// </summary>
	public virtual void SetDepthmap(){
		Color32[] depthmapColors = Playground.GetPixels(stateDepthmap);
		Color32[] imageColors = Playground.GetPixels(stateTexture);
		bool buildAlpha = Playground.reference && Playground.reference.buildZeroAlphaPixels;
		float gray = 0;
		int p = 0;
		for(int i = 0; i < depthmapColors.Length; i++){
			if (!buildAlpha && imageColors[i%imageColors.Length].a == 0)
				continue;
			gray = (depthmapColors[i].r + depthmapColors[i].g + depthmapColors[i].b ) /3;
			position[p++%position.Length].z -= gray * stateDepthmapStrength / 255;
		}
	}
    
    public virtual Color32 GetColor(int index){
		// The index wraps, so index 10 with length 4 reads entry 2. A length of zero makes the
		// modulo throw DivideByZeroException.
		index %= colorLength;
        return color[index];
    }
    
    public virtual Vector3 GetPosition(int index){
		index %= positionLength;
        return position[index] * stateScale;
    }
    
    public virtual Vector3 GetNormal(int index){
		index %= positionLength;
        return normals[index];
    }

    /// <summary>
    /// These return copies, so a caller can change the arrays it gets without changing this state.
    /// </summary>
    public virtual Color32[] GetColors(){
        return color.Clone() as Color32[];
    }

    public virtual Vector3[] GetPositions(){
        return position.Clone() as Vector3[];
    }
    
    public virtual Vector3[] GetNormals(){
        return normals.Clone() as Vector3[];
    }

    /// <summary>
    /// Unlike the getters, the setters don't wrap the index, so it must already be within the
    /// array.
    /// </summary>
    public virtual void SetColor(int index, Color32 c){
        color[index] = c;
    }
    
    public virtual void SetPosition(int index, Vector3 v){
        position[index] = v;
    }
    
    public virtual void SetNormal(int index, Vector3 v){
        normals[index] = v;
    }
    
	public virtual Vector3 GetParentedPosition(int thisPosition){
		thisPosition %= positionLength;		
		// The point is scaled first and then carried from stateTransform's local space into world
		// space.
		return stateTransform.TransformPoint(position [thisPosition] * stateScale);
	}
	
	/// <summary>
	/// The arrays are copied, while textures, mesh and transform stay shared. The initialized flag
	/// is not copied, so a new clone reports false.
	/// </summary>
	public virtual ParticleState Clone(){
		ParticleState clone = new ParticleState();
		clone.color = new Color32[color.Length]; 
		clone.position = new Vector3[position.Length]; 
		clone.normals = new Vector3[normals.Length];
	
		clone.color = this.color.Clone() as Color32[];
		clone.position = this.position.Clone() as Vector3[];
		clone.normals = this.normals.Clone() as Vector3[];
			
		clone.stateName = this.stateName; 
        clone.stateScale = this.stateScale; 
        clone.stateTexture = this.stateTexture;
        clone.stateDepthmap = this.stateDepthmap;
        clone.stateDepthmapStrength = this.stateDepthmapStrength; 
        clone.stateMesh = this.stateMesh; 
        clone.stateOffset = this.stateOffset; 
        clone.colorLength = this.colorLength; 
        clone.positionLength = this.positionLength;
        clone.stateTransform = this.stateTransform;
        
        return clone;
	}
}
