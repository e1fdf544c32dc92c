/*
 * Makes its GameObject copy the world position and rotation of a Bone2D in LateUpdate. It resolves
 * the bone from a serialized transform and caches the component between frames.
 */
using UnityEngine;

namespace Anima2D
{
	public class Control : MonoBehaviour
	{
		[SerializeField]
		Transform m_BoneTransform;

		Bone2D m_CachedBone;
		
		public Color color
		{
			get
			{
				if(m_CachedBone)
				{
					Color c = m_CachedBone.color;
					// Alpha is forced to 1 so the colour is always opaque; with no bone, white is
					// returned.
					c.a = 1;
					return c;
				}
				
				return Color.white;
			}
		}
		
		public Bone2D bone
		{
			get
			{
				// The cache is dropped when the stored transform no longer matches, for example
				// after the setter or the inspector changes it.
				if(m_CachedBone && m_BoneTransform != m_CachedBone.transform)
				{
					m_CachedBone = null;
				}
				
				if(!m_CachedBone && m_BoneTransform)
				{
					m_CachedBone = m_BoneTransform.GetComponent<Bone2D>();
				}
				
				return m_CachedBone;
			}
			set
			{
				// Only the transform is stored, and the bone is found again on the next get; a
				// null value throws.
				m_BoneTransform = value.transform;
			}
		}
		
		void Start()
		{

		}
		
	
		/// <summary>
		/// Runs after all Update calls in the frame, so it picks up the bone's pose for that frame.
		/// </summary>
		void LateUpdate()
		{
			if(bone)
			{
				transform.position = bone.transform.position;
				transform.rotation = bone.transform.rotation;
			}
		}
	}
}
