/*
 * Shatters the attached object when BulletHitToGlass starts the SplitMesh coroutine. Each triangle
 * of every submesh becomes its own scaled-down GameObject with a two-sided mesh, that submesh's
 * material, a box collider and a rigidbody pushed by an explosion force. Each piece is destroyed
 * after 5 to 10 seconds. The original renderer is then hidden, time slows briefly, and the object
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class SplitMeshIntoTriangles : MonoBehaviour {

	public void BulletHitToGlass(){
		StartCoroutine (SplitMesh ());
	}
	
	
	IEnumerator SplitMesh(){
		
		MeshFilter MF = GetComponent<MeshFilter> ();	
		MeshRenderer MR = GetComponent<MeshRenderer> ();	
		
		Mesh M = MF.mesh;
		
		Vector3[] verts = M.vertices;
		Vector3[] normals = M.normals;
		Vector2[] uvs = M.uv;
		
		for (int submesh = 0; submesh < M.subMeshCount; submesh++) {
			int[] indices = M.GetTriangles (submesh);

			for (int i = 0; i < indices.Length; i += 3) {

				Vector3[] newVerts = new Vector3[3];
				Vector3[] newNormals = new Vector3[3];
				Vector2[] newUVs = new Vector2[3];

				for (int n = 0; n < 3; n++) {
					int index = indices [i + n];
					newVerts [n] = verts [index];
					newUVs [n] = uvs [index];
					newNormals [n] = normals [index];
				}

				Mesh mesh = new Mesh ();
				mesh.vertices = newVerts;
				mesh.normals = newNormals;
				mesh.uv = newUVs;

				// Listing the three vertices in both windings makes the triangle render from
				// either side.
				mesh.triangles = new int[]{ 0, 1, 2, 2, 1, 0 };

				GameObject GO = new GameObject ("Triangle " + (i / 3));
				GO.transform.position = transform.position;
				GO.transform.rotation = transform.rotation;
				Debug.Log ("local scale : " + transform.localScale);
				GO.transform.localScale = transform.localScale / 40f;

				GO.AddComponent<MeshRenderer> ().material = MR.materials [submesh];
				GO.AddComponent<MeshFilter> ().mesh = mesh;
				GO.AddComponent<BoxCollider> ();
				GO.AddComponent<Rigidbody> ().AddExplosionForce (10f, transform.position, 1);

				Destroy (GO, 5 + Random.Range (0.0f, 5.0f));

				}
			
		}
		
		MR.enabled = false;


		Time.timeScale = 0.2f;
		// At a time scale of 0.2, this 0.8-second wait lasts about 4 real seconds.
		yield return new WaitForSeconds (.8f);
		Time.timeScale = 1.0f;

		Destroy(this.gameObject);
	}
	
}
