/*
 * A no-op room controller built on the grid-item dummy, for rooms without visible UI.
 */
using UnityEngine;

namespace WorldUI
{
	public class RoomUIControllerDummy : GridItemUIControllerDummy, IRoomUIController
	{
		public void Init(Room room)
		{
		}
		public void RoomDeselected()
		{
		}
		public void RoomSelected()
		{
		}
	}
}
