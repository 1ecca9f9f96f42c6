/*
 * Plays a camera fly-through of the current map. The window fades in over one second. Then the
 * player's tween is paused, the main panel is hidden, and the default camera dummy follows a
 * DOTweenPath loaded for the map. When the path ends, the camera position, the player tween and
 * the main panel are restored, the temporary root object is destroyed, and the window fades out
 * over 0.5 seconds. It then closes without the base fade and runs the close callback. Outside the
 * Play scene, only the base setup happens.
 */
using DG.Tweening;
using NLib;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UIObserveMapWindow : UIGameWindow
{
    private Action m_closeCallback;

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIGameWindowCreateData gameWindowCreateData = createData as UIGameWindowCreateData;
        m_closeCallback = gameWindowCreateData.closeCallback;

        PlayScene playScene;
        if (GameSceneManager.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
        {
            TweenHelper.fadeCanvasGroup(m_windowTransform.gameObject, 0, 1, 1f, true, Ease.Linear, null, () =>
            {
                playScene.fishingMgr.player.pauseTwenner();
                GameMsgManager.instance.addMsg(new MsgUISetActiveMainPanel(false, false));

                Transform defaultCameraDummy = playScene.fishingMgr.player.defaultCameraDummy;

                Vector3 defaultPos = defaultCameraDummy.position;

                // The path is parented to a new object placed at the camera's start position, so
                // its points are offset from there. The object is destroyed when the path
                // completes.
                GameObject pathRootDummy = new GameObject("ObserveFishPathRootDummy");
                pathRootDummy.transform.position = defaultPos;

                MapRow mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, NonMonoSingleton<User>.instance.userMap.curMapId);

                DOTweenPath path = MonoSingleton<ResourceManager>.instance.instantiate<DOTweenPath>(mapRow.observeMapPathResId, pathRootDummy.transform);                
                path.tween.OnUpdate(() => { defaultCameraDummy.position = path.transform.position; }).OnComplete(() =>
                {
                    defaultCameraDummy.position = defaultPos;
                    playScene.fishingMgr.player.resumeTwenner();
                    GameMsgManager.instance.addMsg(new MsgUISetActiveMainPanel(true, false));
                    Destroy(pathRootDummy);
                    TweenHelper.fadeCanvasGroup(m_windowTransform.gameObject, 1, 0, 0.5f, true, Ease.Linear, null, () =>
                    {
                        onCloseImmediate(m_closeCallback);
                    });
                });

                path.DOPlay();
            });
        }
    }
}
