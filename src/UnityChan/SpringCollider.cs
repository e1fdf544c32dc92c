/*
 * Holds a sphere radius around this object, drawn as a green wire sphere when the object is
 * selected in the editor.
 */
using UnityEngine;

namespace UnityChan
{
	/// <summary>
	/// Spring collider.
	/// </summary>
	public class SpringCollider : MonoBehaviour
	{
		public float radius = 0.5f;

		void OnDrawGizmosSelected()
		{
			//Selected color
			Gizmos.color = Color.green;
			Gizmos.DrawWireSphere (transform.position, radius);
		}

	}
}
