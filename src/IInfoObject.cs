/*
 * Info panel source: names, descriptions, position, selection hooks and the backing GridItem or
 * Person.
 */
using UnityEngine;

public interface IInfoObject {
	string GetName();
	string GetShortName();
	string GetShortDescription();
	string GetLongDescription();
    string GetDebugDesc();
    Vector3 GetPosition();
	bool DetailsSelected();
	void DetailsDeselected();
	GridItem GetGridItem();
	Person GetPerson();
}
