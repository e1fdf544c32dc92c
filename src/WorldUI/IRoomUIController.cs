namespace WorldUI
{
    /// <summary>
    /// The world-space overlay of a room: set up for its room, and told when the room is
    /// selected or deselected.
    /// </summary>
    public interface IRoomUIController
    {
        void Init(GridItem gridItem);
        void RoomSelected();
        void RoomDeselected();
    }
}
