/// <summary>
/// The fish the player has ever caught.
/// </summary>
public class UserCatalog : UserPart<UserCatalogData.Data>
{
    public int count { get { return m_data.fishIds.Count; } }

    /// <summary>
    /// The number of active fish in the table.
    /// </summary>
    public int maxCount
    {
        get
        {
            int result = 0;
            // Only rows with active set are counted. A caught fish whose row is inactive still
            // counts in count, so count can exceed this value.
            var enumerator = GameTableManager.instance.getTable<FishTable>(eTable.Fish).getEnumerator();
            while (enumerator.MoveNext())
            {
                if ((enumerator.Current.Value as FishRow).active)
                {
                    ++result;
                }
            }
            return result;
        }
    }

    public UserCatalog() : base(eUserDataKey.Catalog)
    {
    }

    public bool isCaught(int fishTableId)
    {
        return m_data.fishIds.Contains(fishTableId);
    }

    public void addFish(int fishTableId)
    {
        // An id that is already caught is skipped, so each fish is stored once and a repeat catch
        // does not save.
        if (!isCaught(fishTableId))
        {
            m_data.fishIds.Add(fishTableId);
            saveData();
        }
    }
}
