/*
 * Singleton holding one object for each area of player data, such as currency, gear, quests and
 * tutorial, all created with the singleton. Other code reaches them through read-only properties,
 * and no member here replaces them, so references held elsewhere stay valid. initialize sets up
 * fresh state, deserialize loads each part from a UserDataSerializer by its eUserDataKey, and
 * saveAll asks each part to save itself.
 */
using NLib;
using UnityEngine;

public class User : NonMonoSingleton<User>
{
    /// <summary>
    /// Each part is created along with the singleton, so the properties below return objects even
    /// before initialize or deserialize runs.
    /// </summary>
    private UserInfo        m_userInfo          = new UserInfo();
    private UserCurrency    m_userCurrency      = new UserCurrency();
    private UserOptionItem  m_userOptionItem    = new UserOptionItem();
    private UserStatus      m_userStatus        = new UserStatus();
    private UserChest       m_userChest         = new UserChest();
    private UserCrew        m_userCrew          = new UserCrew();
    private UserBoat        m_userBoat          = new UserBoat();
    private UserCarry       m_userCarry         = new UserCarry();
    private UserQuest       m_userQuest         = new UserQuest();
    private UserRod         m_userRod           = new UserRod();
    private UserReel        m_userReel          = new UserReel();
    private UserFishLine    m_userFishLine      = new UserFishLine();
    private UserAquarium    m_userAquarium      = new UserAquarium();
    private UserCatalog     m_userCatalog       = new UserCatalog();
    private UserMap         m_userMap           = new UserMap();
    private UserDailyReserve m_userDailyReserve = new UserDailyReserve();
    private UserTutorial    m_userTutorial      = new UserTutorial();
    private UserShopFreeGold m_userShopFreeGold = new UserShopFreeGold();
    private UserCoupon      m_userCoupon        = new UserCoupon();

    public UserInfo userInfo { get { return m_userInfo; } }
    public UserCurrency userCurrency { get { return m_userCurrency; } }
    public UserOptionItem userOptionItem { get { return m_userOptionItem; } }
    public UserStatus userStatus { get { return m_userStatus; } }
    public UserChest userChest { get { return m_userChest; } }
    public UserCrew userCrew { get { return m_userCrew; } }
    public UserBoat userBoat { get { return m_userBoat; } }
    public UserCarry userCarry { get { return m_userCarry; } }
    public UserQuest userQuest { get { return m_userQuest; } }
    public UserRod userRod { get { return m_userRod; } }
    public UserReel userReel { get { return m_userReel; } }
    public UserFishLine userFishLine { get { return m_userFishLine; } }
    public UserAquarium userAquarium { get { return m_userAquarium; } }
    public UserCatalog userCatalog { get { return m_userCatalog; } }
    public UserMap userMap { get { return m_userMap; } }
    public UserDailyReserve userDailyReserve { get { return m_userDailyReserve; } }
    public UserTutorial userTutorial { get { return m_userTutorial; } }
    public UserShopFreeGold userShopFreeGold { get { return m_userShopFreeGold; } }
    public UserCoupon userCoupon { get { return m_userCoupon; } }

    /// <summary>
    /// Puts the listed parts into their starting state without reading any saved data; deserialize
    /// is the path for loaded data.
    /// </summary>
    public void initialize()
    {
        m_userInfo.initialize();
        m_userCurrency.initialize();
        m_userOptionItem.initialize();
        m_userStatus.initialize();
        m_userChest.initialize();
        m_userCrew.initialize();
        m_userBoat.initialize();
        m_userCarry.initialize();
        m_userCatalog.initialize();
        m_userMap.initialize();
        m_userQuest.initialize();
        m_userRod.initialize();
        m_userReel.initialize();
        m_userFishLine.initialize();
        m_userAquarium.initialize();
        m_userDailyReserve.initialize();
        m_userTutorial.initialize();
        m_userShopFreeGold.initialize();
    }

    /// <summary>
    /// Loads saved data part by part. Each getData call takes the part's data type, its nested Data
    /// type and the key it was stored under, and its result goes to that part's setData.
    /// </summary>
    public void deserialize(UserDataSerializer deserializer, bool isCloudData = false)
    {
        m_userInfo.setData(deserializer.getData<UserInfoData, UserInfoData.Data>(eUserDataKey.Info));
        m_userCurrency.setData(deserializer.getData<UserCurrencyData, UserCurrencyData.Data>(eUserDataKey.Currency));
        m_userOptionItem.setData(deserializer.getData<UserOptionItemData, UserOptionItemData.Data>(eUserDataKey.OptionItem));
        m_userChest.setData(deserializer.getData<UserChestData, UserChestData.Data>(eUserDataKey.Chest));
        m_userCrew.setData(deserializer.getData<UserCrewData, UserCrewData.Data>(eUserDataKey.Crew));
        m_userBoat.setData(deserializer.getData<UserBoatData, UserBoatData.Data>(eUserDataKey.Boat));
        m_userCatalog.setData(deserializer.getData<UserCatalogData, UserCatalogData.Data>(eUserDataKey.Catalog));
        m_userCarry.setData(deserializer.getData<UserCarryData, UserCarryData.Data>(eUserDataKey.Carry));
        m_userMap.setData(deserializer.getData<UserMapData, UserMapData.Data>(eUserDataKey.Map));
        m_userQuest.setData(deserializer.getData<UserQuestData, UserQuestData.Data>(eUserDataKey.Quest));
        m_userRod.setData(deserializer.getData<UserRodData, UserRodData.Data>(eUserDataKey.Rod));
        m_userReel.setData(deserializer.getData<UserReelData, UserReelData.Data>(eUserDataKey.Reel));
        m_userFishLine.setData(deserializer.getData<UserFishLineData, UserFishLineData.Data>(eUserDataKey.FishLine));
        m_userAquarium.setData(deserializer.getData<UserAquariumData, UserAquariumData.Data>(eUserDataKey.Aquarium));
        m_userDailyReserve.setData(deserializer.getData<UserDailyReserveData, UserDailyReserveData.Data>(eUserDataKey.DailyReserve));
        m_userTutorial.setData(deserializer.getData<UserTutorialData, UserTutorialData.Data>(eUserDataKey.Tutorial));
        m_userShopFreeGold.setData(deserializer.getData<UserShopFreeGoldData, UserShopFreeGoldData.Data>(eUserDataKey.ShopFreeGold));

        // Status is not read from the serializer; calculate rebuilds it once every other part has
        // been set from the loaded data.
        m_userStatus.calculate();
    }

    /// <summary>
    /// Calls saveData on each listed part, status included, even though deserialize rebuilds status
    /// rather than reading it back.
    /// </summary>
    public void saveAll()
    {
        m_userInfo.saveData();
        m_userCurrency.saveData();
        m_userOptionItem.saveData();
        m_userStatus.saveData();
        m_userChest.saveData();
        m_userCrew.saveData();
        m_userBoat.saveData();
        m_userCarry.saveData();
        m_userMap.saveData();
        m_userQuest.saveData();
        m_userRod.saveData();
        m_userReel.saveData();
        m_userFishLine.saveData();
        m_userAquarium.saveData();
        m_userCatalog.saveData();
        m_userDailyReserve.saveData();
        m_userTutorial.saveData();
        m_userShopFreeGold.saveData();
    }
}
