/*
 * Abstract MonoBehaviour base for the plugin's behaviours. It caches the Transform component on
 * first use and exposes Awake, Start and OnDestroy as empty virtual hooks for subclasses to
 * override.
 */
using UnityEngine;

namespace Soomla.Traceback.Singletons
{
    /// <summary>
    /// Base class for all behaviours. Provides the standart behaviour for all singleton and non-singletons mono behaviours.
    /// </summary>
    public abstract class BaseBehaviour : MonoBehaviour
    {
		/// <summary>
		/// Store a reference to our transform so we don't incur a lookup each time we access it.
		/// </summary>
		private Transform cashedTransform;

		/// <summary>
		/// The cached transform of this behaviour.
		/// </summary>
		/// <value>The cached transform.</value>
		public Transform CachedTransform {
			get {
				// The cache is filled on the first read only. Later reads return the stored
				// reference without going through the transform property again.
				if (this.cashedTransform == null) {
					this.cashedTransform = this.transform;
				}
				
				return this.cashedTransform;
			}	
		}

        /// <summary>
        /// Called at the very beginning of the game Instance lifetime, even before the game start. Some Unity methods might fail in this method, please use the Start method instead.
        /// </summary>
        protected virtual void Awake()
        {

        }

        /// <summary>
        /// Called at the game start (after Awake).
        /// </summary>
        protected virtual void Start()
        {

        }

        /// <summary>
        /// Called at the game Instance is destroyed.
        /// </summary>
        protected virtual void OnDestroy()
        {

        }
    }
}
