/*
 * Floor paint kinds: None 0, colours 1 to 8, Halloween ones 100 and 101.
 */
using UnityEngine;
public enum FloorPaintType {
	None = 0,
	Basic = 1,
	Light_Blue = 2,
	Green = 3,
	Pink = 4,
	Light_Pink = 5,
	Purple = 6,
	Red = 7,
	Yellow = 8,
	Halloween_1 = 100,
	Halloween_2,		
}
