public class OnlinePlayUIElement : LockedUIElement
{
    public override bool IsUnlocked()
    {
        return !GameStateManager.LocalPlay || UnityEngine.Application.isEditor;
    }
}
