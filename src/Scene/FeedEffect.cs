using System.Collections;
using UnityEngine;

/// <summary>
/// The effect of a feeding (ePool.FeedEffect), shown at the aquarium's safe: it plays for its
/// duration each time it is shown, then goes back to its pool.
/// </summary>
public class FeedEffect : GameBasePool
{
    [SerializeField]
    private float m_duration = 2f;

    private void OnEnable()
    {
        StartCoroutine(coPlay());
    }

    private IEnumerator coPlay()
    {
        yield return new WaitForSeconds(m_duration);
        GamePoolManager.instance.push(this);
    }
}
