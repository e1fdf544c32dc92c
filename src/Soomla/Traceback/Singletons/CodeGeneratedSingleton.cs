using UnityEngine;
using Soomla;



namespace Soomla.Traceback.Singletons{
	/// <summary>
	/// Code generated singleton instance extension of UnitySingleton.
	/// </summary>
	public abstract class CodeGeneratedSingleton : UnitySingleton
	{
		
	}
}
