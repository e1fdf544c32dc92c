using UnityEngine;

public class IceOffsetBehaviour : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		FadeInOutShaderFloat iceShader = this.GetComponent<FadeInOutShaderFloat> ();

		if (iceShader == null) {
			return;
		}

		var bodyEnvelope = transform.parent;
		Mesh bodyMesh;

		var bodySkinnedMesh = bodyEnvelope.GetComponent<SkinnedMeshRenderer> ();
		if (bodySkinnedMesh != null) {
			bodyMesh = bodySkinnedMesh.sharedMesh;
		}
		else {
			var bodyMeshFilter = bodyEnvelope.GetComponent<MeshFilter> ();
			if (bodyMeshFilter == null) {
				return;
			}
			bodyMesh = bodyMeshFilter.sharedMesh;
		}
			
		//for non readable meshes, offset for everything except vents (less then 500 triangles)
		if (!bodyMesh.isReadable) {
			iceShader.MaxFloat = 0f;
			return;
		}
		int numTriangles = bodyMesh.triangles.Length;
		if (numTriangles < 1000) {
			if (numTriangles > 500) {  //vent
				iceShader.MaxFloat = numTriangles / 1000f - 0.5f;
			}
			else {
				iceShader.MaxFloat = 0f;
			}

		}		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
