/*
 * Prop overlay bound to a GridItem that shows bin reachability.
 */
using UnityEngine;

public interface IPropUIController {
	void Init(GridItem gridItem);
    void UpdateBinReachability(bool unreachable);
}
