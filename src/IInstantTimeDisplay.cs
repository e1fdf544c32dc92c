/*
 * Display bound to an IInstantTimeAction by Init, with an icon setter and Delete.
 */
using UnityEngine;

public interface IInstantTimeDisplay {
	void Init(IInstantTimeAction actionObject);
	void Delete();
	void SetDisplayIcon(Sprite icon);
}
