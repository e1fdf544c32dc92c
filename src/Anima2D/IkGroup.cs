/*
 * Solves every listed Ik2D in list order during LateUpdate. It disables each one so that only this
 * group drives it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Anima2D
{
	public class IkGroup : MonoBehaviour
	{
		[SerializeField][HideInInspector]
		List<Ik2D> m_IkComponents = new List<Ik2D>();
		
		public void UpdateGroup()
		{
			for(int i = 0; i < m_IkComponents.Count; ++i)
			{
				Ik2D ik = m_IkComponents[i];
				// Destroyed or missing entries fail Unity's null check and are skipped.
				if(ik)
				{
					// No need to update if group is enabled
					ik.enabled = false;
					
					ik.UpdateIK();
				}
			}
		}
		
		void LateUpdate()
		{
			UpdateGroup();
		}
	}
}
