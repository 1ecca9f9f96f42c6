/// <summary>
/// One slot of one aquarium; aquariumSlot is the slot itself, never null.
/// </summary>
public class UIAquariumFishLayoutGroupItemCreateData : UILayoutGroupItemCreateData
{
  public int aquariumId;
  public int slotId;
  public UserAquarium.Slot aquariumSlot;
}
