/// <summary>
/// The material (item) tower popup: the special-tower popup on its own prefab.
/// </summary>
public class PopupItemTower : PopupEvent
{
}
