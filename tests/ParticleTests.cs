/*
 * Checks the particle data classes directly, mostly without running the game. ParticleState builds
 * particles from an image, a depth map or a mesh. ManipulatorObject and PlaygroundCollider test
 * points and planes against a transform. Vector3AnimationCurve evaluates three curves. Each test
 * also clones the object and checks that the copy does not share data with the original. Image
 * builds small textures whose pixel order decides which colour lands at which particle index.
 */
using UnityEngine;
using Xunit;

public class ParticleTests : Play {
	static Color32 Red = new Color32(255, 0, 0, 255), Clear = new Color32(0, 0, 0, 0), Green = new Color32(0, 255, 0, 255), Blue = new Color32(0, 0, 255, 255);

	/// <summary>
	/// Builds a texture two pixels wide from colours listed row by row from the bottom, so four
	/// colours give a 2x2 image and two give 2x1.
	/// </summary>
	static Texture2D Image(params Color32[] rowsFromTheBottom) {
		Texture2D t = new Texture2D(2, rowsFromTheBottom.Length / 2);
		t.SetPixels32(rowsFromTheBottom);
		return t;
	}

	/// <summary>
	/// The Playground carries the buildZeroAlphaPixels setting that the state consults. One frame
	/// runs before Initialize so that the Playground is in place. The image has one fully
	/// transparent pixel.
	/// </summary>
	static ParticleState FromImage(bool buildZeroAlphaPixels) {
		new GameObject("playground").AddComponent<Playground>().buildZeroAlphaPixels = buildZeroAlphaPixels;
		Engine.Run(1);
		ParticleState state = new ParticleState { stateTexture = Image(Red, Clear, Green, Blue), stateScale = 2, stateOffset = new Vector3(1, 0, 0) };
		state.Initialize();
		return state;
	}

	[Fact]
	public void StateFromAnImageIsReadAndWrittenBack() {
		ParticleState state = FromImage(false);
		// The transparent pixel is skipped, leaving 3 of the 4 pixels as particles and moving Blue
		// to index 2.
		Assert.Equal(3, state.positionLength);
		Assert.Equal(new Vector3(2, 2, 0), state.GetPosition(1));
		Assert.Equal(Blue, state.GetColor(2));
		// The clone must hold its own arrays. After the original is changed, the copy still has
		// Blue and its first position (1,0,0), which is the offset.
		ParticleState copy = state.Clone();
		state.SetColor(2, Red);
		state.SetPosition(0, new Vector3(9, 9, 9));
		Assert.Equal(Red, state.GetColor(2));
		Assert.Equal(new Vector3(9, 9, 9), state.GetPositions()[0]);
		Assert.Equal(Blue, copy.GetColor(2));
		Assert.Equal(new Vector3(1, 0, 0), copy.GetPositions()[0]);
	}

	[Fact]
	public void TransparentPixelsAreBuiltOnlyWhenThePlaygroundAsks() {
		ParticleState state = FromImage(true);
		// With the setting on, the transparent pixel becomes particle 1 and keeps its clear
		// colour.
		Assert.Equal(4, state.positionLength);
		Assert.Equal(Clear, state.GetColor(1));
	}

	[Fact]
	public void DepthMapShiftsEachPositionByItsGray() {
		// Gray 51 is 0.2 of 255. Times the strength of 2, it moves the first particle by 0.4
		// toward negative z, while the clear depth pixel gives no shift.
		byte g = 51;
		ParticleState state = new ParticleState { stateTexture = Image(Red, Green), stateDepthmap = Image(new Color32(g, g, g, 255), Clear), stateDepthmapStrength = 2 };
		state.Initialize();
		Assert.Equal(-0.4f, state.GetPositions()[0].z, 4);
		Assert.Equal(0, state.GetPositions()[1].z);
		// Here the image's clear pixel is skipped, so particle 0 is Green. It is read against the
		// depth map's clear pixel and gets no shift.
		state = new ParticleState { stateTexture = Image(Clear, Green), stateDepthmap = state.stateDepthmap, stateDepthmapStrength = 2 };
		state.Initialize();
		Assert.Equal(0, state.GetPositions()[0].z);
	}

	[Fact]
	public void MeshStateTakesColoursFromItsUvsOrNone() {
		// On the 2x2 image, uv (0.25, 0.25) falls in the bottom-left pixel, Red, and uv (0.75,
		// 0.75) falls in the top-right pixel, Blue. With scale 1 and offset (0,1,0), vertex
		// (1,2,3) becomes (1,3,3).
		Mesh mesh = new Mesh { vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 2, 3) }, normals = new[] { Vector3.up, Vector3.up }, uv = new[] { new Vector2(0.25f, 0.25f), new Vector2(0.75f, 0.75f) } };
		ParticleState state = new ParticleState { stateMesh = mesh, stateTexture = Image(Red, Clear, Green, Blue), stateScale = 1, stateOffset = new Vector3(0, 1, 0) };
		state.Initialize();
		Assert.Equal(Red, state.GetColor(0));
		Assert.Equal(Blue, state.GetColor(1));
		Assert.Equal(new Vector3(1, 3, 3), state.GetPositions()[1]);
		Assert.Equal(Vector3.up, state.GetNormal(1));
		// Without a texture, every particle is clear and each vertex is taken as it is.
		state = new ParticleState { stateMesh = mesh };
		state.Initialize();
		Assert.Equal(Clear, state.GetColor(1));
		Assert.Equal(new Vector3(1, 2, 3), state.GetPositions()[1]);
	}

	[Fact]
	public void ManipulatorBoxTurnsWithItsTransformUnlikeTheSphere() {
		Transform t = new GameObject("manipulator").transform;
		t.position = new Vector3(10, 0, 0);
		t.rotation = Quaternion.Euler(0, 90, 0);
		// The box has extents (1,1,2). Turned 90° about y, its long local z axis runs along world
		// x. So a point 1.5 along x from the centre is inside, and a point 1.5 along z is outside
		// the half-width of 1.
		ManipulatorObject box = new ManipulatorObject { shape = MANIPULATORSHAPE.Box, transform = t, bounds = new Bounds(Vector3.zero, new Vector3(2, 2, 4)), size = 1.6f, property = new ManipulatorProperty() };
		Assert.True(box.Contains(new Vector3(11.5f, 0, 0)));
		Assert.False(box.Contains(new Vector3(10, 0, 1.5f)));
		// The clone must not share its property: setting the sphere's size to 3 leaves the box at
		// its default of 1.
		ManipulatorObject sphere = box.Clone();
		sphere.shape = MANIPULATORSHAPE.Sphere;
		sphere.property.size = 3;
		Assert.True(sphere.Contains(new Vector3(10, 0, 1.5f)));
		Assert.False(sphere.Contains(new Vector3(12, 0, 0)));
		Assert.Equal(1, box.property.size);
	}

	[Fact]
	public void ColliderPlaneFollowsItsTransform() {
		PlaygroundCollider collider = new PlaygroundCollider();
		collider.UpdatePlane(false);
		// Without a transform, the plane stays empty, with a zero normal.
		Assert.Equal(Vector3.zero, collider.plane.normal);
		collider.transform = new GameObject("plane").transform;
		collider.transform.position = new Vector3(2, 3, 0);
		collider.transform.rotation = Quaternion.Euler(0, 0, 90);
		collider.UpdatePlane(false);
		PlaygroundCollider copy = collider.Clone();
		// Up turned 90° about z is (-1,0,0). A plane through (2,3,0) with that normal has distance
		// -dot(n, p) = 2, and both values survive Clone.
		Assert.Equal(-1, copy.plane.normal.x, 4);
		Assert.Equal(2, copy.plane.distance, 4);
	}

	[Fact]
	public void CurveEvaluatesBetweenKeysWithTheirTangentsAndClonesThem() {
		// The keys of x have zero tangents, so at 0.25 the curve gives 3t² − 2t³ = 0.1875 −
		// 0.03125 = 0.15625. The tangents of 1 on y make it linear, giving 0.25, and the single
		// key of z holds 5 everywhere.
		AnimationCurve flat = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		Vector3AnimationCurve curve = new Vector3AnimationCurve { x = flat, y = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0)), z = new AnimationCurve(new Keyframe(0, 5)) };
		Vector3 v = curve.Evaluate(0.25f);
		Assert.Equal(0.15625f, v.x, 5);
		Assert.Equal(0.25f, v.y, 5);
		Assert.Equal(5, v.z);
		Vector3AnimationCurve copy = curve.Clone();
		// Changing the copy's last key must not reach the original. Past the last key, both clamp
		// to their own last value, 1 and 3.
		copy.x.keys[1].value = 3;
		Assert.Equal(1, curve.Evaluate(2).x);
		Assert.Equal(3, copy.Evaluate(2).x);
	}
}
