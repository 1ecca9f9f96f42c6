/// <summary>
/// Area kinds Port, Sea and Aquarium, valued 0, 1 and 2.
/// </summary>
public enum eAreaType
{
    Port,
    Sea,
    Aquarium,
}
