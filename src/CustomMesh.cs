/*
 * Builds a single-quad mesh in the XZ plane once at Start and assigns it to the object's
 * MeshFilter, with shadow casting and receiving turned off. The quad spans x from -0.5 to 0.5 and
 * z from 0 to 1, so its origin sits at the middle of one short edge and a z scale stretches it to
 * any length. The public arrays are overwritten with the generated data, and uv2 is set only when
 * useUV2 is on.
 */
using UnityEngine;

[RequireComponent (typeof (MeshFilter))]
[RequireComponent (typeof (MeshRenderer))]
public class CustomMesh : MonoBehaviour {
	MeshFilter meshFilter;
	MeshRenderer meshRenderer;
	Mesh mesh;

	//Mesh triangles
	public Vector3[] vertices;
	public int[] indices;
	public Vector2[] uvs;
	public Color[] colors;
	public bool useUV2;
	public Vector2[] uvs2;
	
	// Use this for initialization
	void Start () {
		meshFilter =		GetComponent<MeshFilter>();
		meshRenderer =		GetComponent<MeshRenderer>();
		meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
		meshRenderer.receiveShadows = false;
		
		// The new Mesh is kept in a field so CreateXZPlane can fill it after the filter holds it.
		mesh = meshFilter.mesh = new Mesh();

		CreateXZPlane();//朝Z轴的平面
	}

	void CreateXZPlane() {
		vertices = new Vector3[4];
		uvs = new Vector2[4];
		uvs2 = new Vector2[4];
		colors = new Color[4];
		indices = new int[6];
		
		// Two triangles share the diagonal from vertex 0 to vertex 1 and wind in the same
		// direction, so both halves of the quad face the same way.
		indices[0] = 0; indices[1] = 1; indices[2] = 2;
		indices[3] = 1; indices[4] = 0; indices[5] = 3;
		
		
		vertices[0] = new Vector3(-0.5f, 0, 0);
		vertices[1] = new Vector3( 0.5f, 0, 1);
		vertices[2] = new Vector3( 0.5f, 0, 0);
		vertices[3] = new Vector3(-0.5f, 0, 1);
		
		colors[0] = Color.white;
		colors[1] = Color.white;
		colors[2] = Color.white;
		colors[3] = Color.white;
		
		// UVs map the texture's full 0 to 1 square onto the quad corners, with v running along z.
		uvs[0] = Vector2.zero;
		uvs[1] = Vector2.one;
		uvs[2] = Vector2.right;
		uvs[3] = Vector2.up;
		
		mesh.name = "CustomQuad";
		mesh.vertices = vertices;
		mesh.uv = uvs;
		// The uv2 array is never filled, so enabling useUV2 gives every vertex the same zero
		// second UV.
		if(useUV2){
			mesh.uv2 = uvs2;
		}
		mesh.colors = colors;
		mesh.triangles = indices;
	}


}
