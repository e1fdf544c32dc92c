/// <summary>
/// Empty UI singleton for the crafting-research screen.
/// </summary>
public class CraftingResearchUIController : UISingleton<CraftingResearchUIController>{

}
