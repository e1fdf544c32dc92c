/*
 * A sample menu derived from MenuBase that holds request form fields, all starting as empty
 * strings, plus a list of action types.
 */
namespace Facebook.Unity.Example
{
    using UnityEngine;

	internal class AppRequests : MenuBase
	{
		private int selectedAction = 0;

		private string requestMessage = string.Empty;
		private string requestTo = string.Empty;

		private string requestFilter = string.Empty;
		private string requestExcludes = string.Empty;
		private string requestMax = string.Empty;
        private string requestData = string.Empty;
        private string requestTitle = string.Empty;
        private string requestObjectID = string.Empty;

		/// <summary>
		/// "NONE" is the only entry, so the default selectedAction of 0 indexes it.
		/// </summary>
		private string[] actionTypeStrings = { 
			"NONE"
		};
	}
}
