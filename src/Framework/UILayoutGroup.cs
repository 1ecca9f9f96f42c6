using System.Collections.Generic;
using UnityEngine;
using Console = NLib.Console;

/// <summary>
/// A list of items made from m_itemPrefabs under m_content. Removed items are hidden and kept in
/// GamePoolManager (keyed by their prefab), and addItem reuses them before instantiating.
/// </summary>
public class UILayoutGroup : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> m_itemPrefabs = new List<GameObject>();
    [SerializeField]
    private Transform m_content;

    private readonly List<UILayoutGroupItem> m_items = new List<UILayoutGroupItem>();
    protected UILayoutGroupCreateData m_createData;

    private Transform content
        => m_content != null ? m_content : transform;

    /// <summary>
    /// Starts the list over: items of an earlier initialize are removed.
    /// </summary>
    public virtual void initialize(UILayoutGroupCreateData createData)
    {
        removeAll();
        m_createData = createData;
    }

    public virtual void refresh()
    {
        List<UILayoutGroupItem> items = new List<UILayoutGroupItem>(m_items);
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                items[i].refresh();
            }
        }
    }

    public T addItem<T>(UILayoutGroupItemCreateData createData) where T : UILayoutGroupItem
    {
        int index = createData.itemPrefabIndex;
        Console.assert(0 <= index && index < m_itemPrefabs.Count);

        GameObject prefab = m_itemPrefabs[index];
        GameObject obj;
        UIPoolLayoutGroupItem pooled = GamePoolManager.instance.tryPop<UIPoolLayoutGroupItem>(prefab);
        if (pooled != null)
        {
            obj = pooled.gameObject;
            // Taken out and put back, so it is the last child of the content like a new item.
            obj.transform.SetParent(null, false);
            obj.transform.SetParent(content, false);
        }
        else
        {
            obj = Instantiate(prefab, content);
            pooled = obj.getOrAddComponent<UIPoolLayoutGroupItem>();
            pooled.setPoolKey(prefab);
        }

        T item = obj.getOrAddComponent<T>();

        item.setParent(this);
        obj.SetActive(true);
        item.initialize(createData);
        m_items.Add(item);
        return item;
    }

    public void removeItem(UILayoutGroupItem item)
    {
        if (!m_items.Remove(item) || item == null)
        {
            return;
        }

        // addItem gave every item its pool part; push hides the item.
        GamePoolManager.instance.push(item.GetComponent<UIPoolLayoutGroupItem>());
    }

    public void removeAll()
    {
        while (0 < m_items.Count)
        {
            UILayoutGroupItem item = m_items[m_items.Count - 1];
            if (item == null)
            {
                m_items.RemoveAt(m_items.Count - 1);
            }
            else
            {
                removeItem(item);
            }
        }
    }

    public List<UILayoutGroupItem>.Enumerator getEnumerator()
    {
        return m_items.GetEnumerator();
    }
}
