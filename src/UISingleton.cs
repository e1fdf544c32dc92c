/*
 * Gives each UI panel type one shared instance, found in the scene or created from a prefab that
 * UISingletonManager looks up by the type's name under its UI container. DoesInstanceExist only
 * checks the cached instance, so callers can test for a panel without creating it. On Awake each
 * instance runs Init and then moves to its configured sibling index.
 */
using UnityEngine;
using DG.Tweening;

public abstract class UISingleton<T> : MonoBehaviour
    where T : MonoBehaviour
{
	/// <summary>
	/// Simple thread safe singleton implementation.
	/// NOTE: If you are manually adding a singleton in the editor, make sure to update the _instance variable also
	/// </summary>
	private static T _instance;
	private static object _lock = new object();

	/// <summary>
	/// Position among the container's children; in Unity UI later siblings draw on top.
	/// </summary>
	public int SiblingIndex;


	public static T Instance
	{
		get
		{
			lock(_lock)
			{
				if (_instance == null)
				{
					_instance = (T) FindObjectOfType(typeof(T));

					// With more than one match in the scene, the first one found is cached and
					// returned, and no prefab is created.
					if (FindObjectsOfType(typeof(T)).Length > 1)
					{
						return _instance;
					}

					if (_instance == null)
					{
						CreateSingleton();
					}
				}
				return _instance;
			}
		}
	}

    /// <summary>
    /// Neither searches nor creates; it is false until Instance has been read once or the cache was
    /// set otherwise.
    /// </summary>
    public static bool DoesInstanceExist()
    {
        return (_instance != null);
    }
	
	private static void CreateSingleton()
	{
		string singletonPrefab = typeof(T).ToString();
		MonoBehaviour PrefabItem = UISingletonManager.GetPrefab(singletonPrefab);
		
		// With no prefab the error is logged and _instance stays null, so Instance returns null.
		if (PrefabItem == null)
		{
			Debug.LogError("No prefab for " + singletonPrefab);
			return;
		}

		var newInstance = Instantiate(PrefabItem, UISingletonManager.Instance.UIContainer);

		_instance = newInstance.GetComponent<T>();
		_instance.name = "(ui_singleton) " + singletonPrefab;
	}

	/// <summary>
	/// Subclasses set themselves up by overriding Init, not Awake.
	/// </summary>
	void Awake()
	{
		Init();
		SetSiblingIndex();
	}

	protected virtual void Init()
	{
	}

	protected virtual void SetSiblingIndex()
	{
		transform.SetSiblingIndex(SiblingIndex);
	}

}
