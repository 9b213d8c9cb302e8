/*
 * Builds a one-triangle mesh in code at Start and adds a new filter and renderer to draw it.
 */
using UnityEngine;

public class test : MonoBehaviour {

	private Mesh mesh;


	private void Start () {
		mesh = new Mesh ();
		mesh.vertices = new Vector3[] {
			Vector3.zero,
			Vector3.up,
			Vector3.right,
		};
		mesh.triangles = new int[] { 0, 1, 2};
		gameObject.AddComponent<MeshFilter> ().mesh = mesh;
		gameObject.AddComponent<MeshRenderer> ();
	
	}
}
