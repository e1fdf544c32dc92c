/*
 * Its empty enable and disable handlers make toggling it do nothing.
 */
using UnityEngine;

public class ShowBanner: MonoBehaviour {
	private void OnEnable() {
	}

	private void OnDisable() {
	}
}
