/// <summary>
/// Base of every table row: rows are kept by id. Columns are public fields named as the keys of
/// the row's JSON object.
/// </summary>
public class GameTableRow
{
    public int id;
}
