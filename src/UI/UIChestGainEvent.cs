using System;
using NLib;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A gained chest's icon (its Chest row's sprite) flying from where it was gained to its place in
/// the HUD; it calls back and destroys itself on arrival.
/// </summary>
public class UIChestGainEvent : MonoBehaviour
{
    private const float Duration = 0.5f;

    private Vector3 m_from;
    private Vector3 m_to;
    private float m_elapsed;
    private Action m_onComplete;

    public static void create(Vector3 from, Vector3 to, int tableId, int count, Action onComplete)
    {
        GameObject obj = new GameObject("UIChestGainEvent");

        // In the play scene the icon flies inside the scene UI's gain item holder.
        PlayScene playScene;
        if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
        {
            obj.transform.SetParent(playScene.uiPlayScene.gainItemHolder, false);
        }

        ChestRow chestRow = GameTableManager.instance.getRow<ChestRow>(eTable.Chest, tableId);
        obj.AddComponent<Image>().sprite = MonoSingleton<ResourceManager>.instance.getSprite(chestRow.spriteName);

        UIChestGainEvent gainEvent = obj.AddComponent<UIChestGainEvent>();
        gainEvent.m_from = from;
        gainEvent.m_to = to;
        gainEvent.m_onComplete = onComplete;
        obj.transform.position = from;
    }

    private void Update()
    {
        m_elapsed += Time.unscaledDeltaTime;
        float t = m_elapsed / Duration;
        transform.position = new Vector3(Mathf.Lerp(m_from.x, m_to.x, t),
                                         Mathf.Lerp(m_from.y, m_to.y, t),
                                         Mathf.Lerp(m_from.z, m_to.z, t));

        if (1f <= t)
        {
            Action onComplete = m_onComplete;
            m_onComplete = null;
            Destroy(gameObject);

            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
