/*
 * GridItem overlay that toggles unreachable, money and range images and reports the money marker
 * position.
 */
using UnityEngine;

public interface IGridItemUIController {
	void Init(GridItem gridItem);
	void ToggleUnreachableImage(bool flag);
	void ToggleMoneyImage(bool flag);
	void ToggleRangeImage(bool flag);
	Vector3 GetClaimMoneyMarkerPosition();
}
