using NLib;
using NLib.Constants;
using UnityEngine;

/// <summary>
/// Base of the scene components. A scene registers itself as current when it wakes and
/// initializes its UI scene on Start; GameMsgManager hands it the queued messages.
/// </summary>
public abstract class GameScene : MonoBehaviour
{
    public abstract eScene sceneType { get; }

    /// <summary>
    /// The scene's UI, a [SerializeField] of each subclass.
    /// </summary>
    protected abstract UIScene uiScene { get; }

    protected virtual void Awake()
    {
        Console.assert(uiScene != null);
        MonoSingleton<GameSceneManager>.instance.register(this);
    }

    protected virtual void Start()
    {
        uiScene.initialize();
    }

    public T getUI<T>() where T : UIScene
    {
        return uiScene as T;
    }

    public virtual void onMsg(GameMsg msg)
    {
        // A buy or an equip redraws the open shop's rows, whichever scene it was opened in.
        if (msg is MsgUIRefreshCanAcquiresMarker)
        {
            UIShopWindow shopWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIShopWindow>(WindowPath.get(nameof(UIShopWindow)));
            if (shopWindow != null)
            {
                shopWindow.refresh();
            }
        }
        else
        {
            Console.trace(sceneType + " scene ignores " + msg.GetType().Name);
        }
    }
}
