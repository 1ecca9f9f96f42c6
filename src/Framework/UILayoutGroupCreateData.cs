/// <summary>
/// Base of a layout group's create data; groups read their own subclass in initialize.
/// </summary>
public class UILayoutGroupCreateData
{
}
