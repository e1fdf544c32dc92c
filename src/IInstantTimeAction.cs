/*
 * Timed action that can be finished early for a cost, reporting remaining and total time.
 */
using UnityEngine;

public interface IInstantTimeAction {
	void ExecuteInstantAction();
    bool CanExecuteInstantAction();
	bool CanBeInstant();
	bool ShouldDisplayUI();
	float GetRemainingTime();
	float GetTotalTime();
	int GetInstantActionCost();
	Sprite GetDisplayIcon();
}
