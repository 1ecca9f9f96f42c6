using System;
using System.Collections.Generic;
using NLib;
using UnityEngine;
using Console = NLib.Console;

/// <summary>
/// The fishing play, driven each frame by the HUD's touches: cast with the gauge's power, sink,
/// a bite at the bottom, reel up; then the rod decides (success window or rod upgrade window).
/// </summary>
public class FishingManager
{
    // Depth units per second.
    private const float SinkSpeed = 20f;
    private const float ReelSpeed = 15f;
    private const float MinCastDepth = 1f;
    private static readonly Vector3 PortAreaSize = new Vector3(10f, 10f, 10f);

    private UIPlayScene m_uiPlayScene;
    private Player m_player;
    private AreaTrigger m_portAreaTrigger;
    private FishingStateMachine m_stateMachine = new FishingStateMachine();
    private bool m_isMoving;
    private bool m_isPort;
    private bool m_needTutorialRefresh;

    public Player player { get { return m_player; } }
    public AreaTrigger portAreaTrigger { get { return m_portAreaTrigger; } }
    public bool isPort { get { return m_isPort; } }

    public FishingStateMachine.eCase getCurStateCase()
    {
        return m_stateMachine.curCase;
    }

    public void initialize(UIPlayScene uiPlayScene)
    {
        m_uiPlayScene = uiPlayScene;
        MapRow mapRow = NonMonoSingleton<GameTableManager>.instance.getRow<MapRow>(eTable.Map, User.instance.userMap.curMapId);
        m_player = new Player(mapRow.moveEndPosX);
        m_portAreaTrigger = new AreaTrigger(Vector3.zero, PortAreaSize);
        m_isPort = m_portAreaTrigger.bounds.Intersects(m_player.boat.bounds);
    }

    /// <summary>
    /// Shows the area the boat is in: Port or the map's name.
    /// </summary>
    public void runAreaTitle()
    {
        m_uiPlayScene.uiAreaTitle.run(m_isPort ? eAreaType.Port : eAreaType.Sea);
    }

    /// <summary>
    /// At the next idle frame the HUD shows what the completed tutorials unlock (the fishing button
    /// after 5, the window buttons after 300, the top panel and move guide after the side-scroll one).
    /// </summary>
    public void requestTutorialRefresh()
    {
        m_needTutorialRefresh = true;
    }

    /// <summary>
    /// canStart: nothing blocks a new cast or move (no cartoon, no window open).
    /// </summary>
    public void update(bool canStart)
    {
        if (m_player.isPaused)
        {
            return;
        }

        switch (m_stateMachine.curCase)
        {
            case FishingStateMachine.eCase.Idle:
                updateIdle(canStart);
                break;
            case FishingStateMachine.eCase.Casting:
                updateCasting();
                break;
            case FishingStateMachine.eCase.Sinking:
                updateSinking();
                break;
            case FishingStateMachine.eCase.Reeling:
                updateReeling();
                break;
        }
    }

    private void updateIdle(bool canStart)
    {
        UIPlayFishingButton fishingButton = m_uiPlayScene.uiPlayBottom.uiPlayFishingButton;
        UITouchPanel movePanel = m_uiPlayScene.uiMoveTouchPanel;

        if (canStart && false == m_isMoving && fishingButton.isPointerDowned && fishingButton.gameObject.activeInHierarchy)
        {
            m_uiPlayScene.setActiveMainPanelByFishing(false, true);
            m_uiPlayScene.uiPlayCastingPowerGauge.setAcitve(true);
            m_stateMachine.change(FishingStateMachine.eCase.Casting);
        }
        else if (canStart && movePanel.isPointerDowned)
        {
            move();
        }
        else if (m_isMoving)
        {
            m_isMoving = false;
            m_uiPlayScene.setActiveMainPanelByMove(true, true);
            m_uiPlayScene.uiMoveGuide.refresh();
        }
        else if (m_needTutorialRefresh)
        {
            m_needTutorialRefresh = false;
            m_uiPlayScene.uiPlayBottom.setActivePanel(true, false);
            // The top panel was hidden whole until the side-scroll tutorial.
            if (User.instance.userTutorial.isCompleted(eTutorialKey.Tutorial_SideScroll_End))
            {
                m_uiPlayScene.uiPlayTop.setActivePanel(true, false);
            }
            m_uiPlayScene.setActiveMainPanelByMove(true, false);
            m_uiPlayScene.uiMoveGuide.refresh();
        }
    }

    /// <summary>
    /// The side of the screen held gives the direction; the equipped boat's speed the pace.
    /// </summary>
    private void move()
    {
        if (false == m_isMoving)
        {
            m_isMoving = true;
            m_uiPlayScene.setActiveMainPanelByMove(false, true);
        }

        float direction = Input.mousePosition.x < Screen.width * 0.5f ? -1f : 1f;
        BoatRow boatRow = NonMonoSingleton<GameTableManager>.instance.getRow<BoatRow>(eTable.Boat, User.instance.userBoat.equipId);
        if (m_player.move(direction * boatRow.speed * Time.deltaTime))
        {
            NonMonoSingleton<TutorialManager>.instance.onTrigger(eTutorialTrigger.Move);
            m_uiPlayScene.uiMoveGuide.refresh();

            bool isPort = m_portAreaTrigger.bounds.Intersects(m_player.boat.bounds);
            if (isPort != m_isPort)
            {
                m_isPort = isPort;
                runAreaTitle();
            }
        }
    }

    private void updateCasting()
    {
        UIPlayFishingButton fishingButton = m_uiPlayScene.uiPlayBottom.uiPlayFishingButton;
        if (fishingButton.isPointerDowned)
        {
            return;
        }

        // Released: the gauge's fill (0..1) scales the line's reach.
        float power = m_uiPlayScene.uiPlayCastingPowerGauge.getCastingPowerAndStop();
        m_uiPlayScene.uiPlayCastingPowerGauge.setAcitve(false);
        float castDepth = power * User.instance.userFishLine.length * (1f + User.instance.userReel.lengthPercent);
        m_player.fishHook.cast(Math.Max(MinCastDepth, castDepth));

        fishingButton.setMode(UIPlayFishingButton.Mode.Reeling);
        m_uiPlayScene.uiWaterDepth.setActive(true);
        m_uiPlayScene.uiWaterDepth.setDepth(0f);
        m_stateMachine.change(FishingStateMachine.eCase.Sinking);

        NonMonoSingleton<TutorialManager>.instance.onTrigger(eTutorialTrigger.Cast);
    }

    private void updateSinking()
    {
        FishHook fishHook = m_player.fishHook;
        fishHook.depth = Math.Min(fishHook.castDepth, fishHook.depth + SinkSpeed * Time.deltaTime);
        m_uiPlayScene.uiWaterDepth.setDepth(fishHook.depth);

        if (fishHook.depth >= fishHook.castDepth)
        {
            FishRow fishRow = chooseFish();
            if (fishRow != null)
            {
                fishHook.hang(fishRow);
            }
            m_stateMachine.change(FishingStateMachine.eCase.Reeling);
        }
    }

    private void updateReeling()
    {
        if (false == m_uiPlayScene.uiPlayBottom.uiPlayFishingButton.isPointerDowned)
        {
            return;
        }

        FishHook fishHook = m_player.fishHook;
        fishHook.depth = Math.Max(0f, fishHook.depth - ReelSpeed * Time.deltaTime);
        m_uiPlayScene.uiWaterDepth.setDepth(fishHook.depth);

        if (fishHook.depth <= 0f)
        {
            land();
        }
    }

    /// <summary>
    /// At the surface the rod decides: power at least the fish's strength is a catch.
    /// </summary>
    private void land()
    {
        m_uiPlayScene.uiWaterDepth.setActive(false);
        HangedFish hangedFish = m_player.fishHook.hangedFish;
        if (hangedFish == null)
        {
            backToIdle();
        }
        else if (User.instance.userRod.power >= hangedFish.strength)
        {
            User.instance.userInfo.caughtFishCount++;
            User.instance.userInfo.fishingSuccessCount++;
            User.instance.userCatalog.addFish(hangedFish.tableId);
            // A chest may come up with the fish.
            if (SystemRandom.range(1, 100) <= NonMonoSingleton<GameTableManager>.instance.getCommonFloatValue(eCommon.ChestChance) * 100f)
            {
                User.instance.userChest.addChest(chooseChestId());
            }

            m_uiPlayScene.uiPlayBottom.uiPlayFishingButton.setMode(UIPlayFishingButton.Mode.None);
            m_stateMachine.change(FishingStateMachine.eCase.Result);

            NonMonoSingleton<TutorialManager>.instance.onTrigger(eTutorialTrigger.Catch);
            GameUIManager.instance.openSuccessWindow(new UISuccessWindowCreateData { tableId = hangedFish.tableId });
        }
        else
        {
            Console.trace("Fish " + hangedFish.tableId + " is too strong for the rod");
            // Bait Guard keeps a bait: then no failed window follows the upgrade window.
            if (User.instance.userStatus.eBaitSize == eSizeType.None || false == User.instance.userOptionItem.useCharge(eAbilityType.BaitGuard))
            {
                User.instance.userInfo.fishingFailed = true;
            }
            backToIdle();
            GameUIManager.instance.openUpgradeWindow(new UIGameWindowCreateData());
        }
    }

    /// <summary>
    /// MsgRespawnHangedFish: the success window is done with the hooked fish.
    /// </summary>
    public void respawnHangedFish()
    {
        if (m_stateMachine.curCase == FishingStateMachine.eCase.Result)
        {
            backToIdle();
        }
    }

    private void backToIdle()
    {
        m_player.fishHook.clear();
        m_uiPlayScene.uiPlayBottom.uiPlayFishingButton.setMode(UIPlayFishingButton.Mode.Casting);
        m_uiPlayScene.uiWaterDepth.setActive(false);
        m_uiPlayScene.setActiveMainPanelByFishing(true, true);
        m_stateMachine.change(FishingStateMachine.eCase.Idle);
    }

    /// <summary>
    /// One of the active fish living in the current map whose size is at most the bait size plus
    /// one, or null when there is none. Hide Bait (one charge a cast) leaves out Small fish when a
    /// bigger one is there.
    /// </summary>
    private FishRow chooseFish()
    {
        int maxSize = (int)User.instance.userStatus.eBaitSize + 1;
        int mapId = User.instance.userMap.curMapId;
        List<FishRow> candidates = new List<FishRow>();

        FishTable fishTable = NonMonoSingleton<GameTableManager>.instance.getTable<FishTable>(eTable.Fish);
        var sizes = fishTable.getSortFishSizeListsEnumerator();
        while (sizes.MoveNext())
        {
            if ((int)sizes.Current.Key > maxSize)
            {
                continue;
            }
            foreach (FishRow fishRow in sizes.Current.Value)
            {
                if (fishRow.active && livesIn(fishRow, mapId))
                {
                    candidates.Add(fishRow);
                }
            }
        }

        if (User.instance.userOptionItem.useCharge(eAbilityType.HideBait) && candidates.Exists(fishRow => fishRow.eSizeType > eSizeType.Small))
        {
            candidates.RemoveAll(fishRow => fishRow.eSizeType == eSizeType.Small);
        }

        if (candidates.Count == 0)
        {
            return null;
        }
        return candidates[SystemRandom.range(0, candidates.Count - 1)];
    }

    /// <summary>
    /// One of the Chest table's ids.
    /// </summary>
    private static int chooseChestId()
    {
        List<int> chestIds = new List<int>();
        var rows = NonMonoSingleton<GameTableManager>.instance.getTable<GameTable>(eTable.Chest).getEnumerator();
        while (rows.MoveNext())
        {
            chestIds.Add(rows.Current.Key);
        }
        return chestIds[SystemRandom.range(0, chestIds.Count - 1)];
    }

    private static bool livesIn(FishRow fishRow, int mapId)
    {
        var mapIds = fishRow.getHabitatMapIdsEnumerator();
        while (mapIds.MoveNext())
        {
            if (mapIds.Current == mapId)
            {
                return true;
            }
        }
        return false;
    }
}
