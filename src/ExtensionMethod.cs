/// <summary>
/// Static extension helpers that turn game enums into related values through fixed switch tables.
/// Item types map to default item ids, costume and bike-set part slots, and shop sub-tabs.
/// Consumable keys map to an active flag. Home buttons, random-box types and race ranks map to
/// statistics keys. Every method is a pure lookup with no shared state, so they can be called in
/// any order. Each returns 0 or NONE for any input its table does not list, and callers can test
/// for that value to spot an unmapped type.
/// </summary>
public static class ExtensionMethod
{
    #region [ 문자열 체크 확장 편의 함수 ]
    /// <summary>
    /// Looks up the default item id for a wear slot. The first switch is checked before bodyID, and
    /// each of the six wear types returns its positive id there; for example, EQUIP_WEAR_PANTS
    /// gives 42041601.
    /// </summary>
    public static int Get_BasicWearUID(this global::ITEM_TYPE type, int bodyID)
    {
        switch (type)
        {
            case ITEM_TYPE.EQUIP_WEAR_HELMET:    return 42021601;
            case ITEM_TYPE.EQUIP_WEAR_JERSEY:    return 42031601;
            case ITEM_TYPE.EQUIP_WEAR_PANTS:     return 42041601;
            case ITEM_TYPE.EQUIP_WEAR_GLOVES:    return 42051601;
            case ITEM_TYPE.EQUIP_WEAR_SHOES:     return 42061601;
            case ITEM_TYPE.EQUIP_WEAR_PADS:      return 42071601;
            default:
                break;
        }

        if (bodyID == 21010001)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_WEAR_HELMET:    return -42020202;
                case ITEM_TYPE.EQUIP_WEAR_JERSEY:    return -42030202;
                case ITEM_TYPE.EQUIP_WEAR_PANTS:     return -42040202;
                case ITEM_TYPE.EQUIP_WEAR_GLOVES:    return -42060202;
                case ITEM_TYPE.EQUIP_WEAR_SHOES:     return -42050202;
                case ITEM_TYPE.EQUIP_WEAR_PADS:      return -42070202;
                default:
                    break;
            }
        }
        else if (bodyID == 21010002)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_WEAR_HELMET:    return -42020204;
                case ITEM_TYPE.EQUIP_WEAR_JERSEY:    return -42030204;
                case ITEM_TYPE.EQUIP_WEAR_PANTS:     return -42040204;
                case ITEM_TYPE.EQUIP_WEAR_GLOVES:    return -42060204;
                case ITEM_TYPE.EQUIP_WEAR_PADS:      return -42070204;
                case ITEM_TYPE.EQUIP_WEAR_SHOES:     return -42050204;
                default:
                    break;
            }
        }
        else if (bodyID == 21020001)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_WEAR_HELMET:    return -42020205;
                case ITEM_TYPE.EQUIP_WEAR_JERSEY:    return -42030205;
                case ITEM_TYPE.EQUIP_WEAR_PANTS:     return -42040205;
                case ITEM_TYPE.EQUIP_WEAR_GLOVES:    return -42060205;
                case ITEM_TYPE.EQUIP_WEAR_PADS:      return -42070205;
                case ITEM_TYPE.EQUIP_WEAR_SHOES:     return -42050205;
                default:
                    break;
            }
        }
        // Any type that is not one of the six wear slots ends here with 0, whatever the bodyID.
        // This includes EQUIP_WEAR_SET.
        return 0;
    }


    // 자전거 세트는 다르므로 분리하도록 함

    public static int Get_BasicBikeUID(this global::ITEM_TYPE type, int bodyID)
    {
        // Same layout as Get_BasicWearUID, but over the six bike part types. The first switch
        // gives a positive id per part before bodyID is looked at; for example, EQUIP_BIKE_GEAR
        // gives 41040103.
        switch (type)
        {
            case ITEM_TYPE.EQUIP_BIKE_FRAME:            return 41020103;
            case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:       return 41030103;
            case ITEM_TYPE.EQUIP_BIKE_GEAR:             return 41040103;
            case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:        return 41050103;
            case ITEM_TYPE.EQUIP_BIKE_REARTIRE:         return 41060103;
            case ITEM_TYPE.EQUIP_BIKE_SADDLE:           return 41070103;
            default:
                break;
        }

        if (bodyID == 21010001)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_BIKE_FRAME:        return -41020101;
                case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:   return -41030101;
                case ITEM_TYPE.EQUIP_BIKE_GEAR:         return -41040101;
                case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:    return -41050101;
                case ITEM_TYPE.EQUIP_BIKE_REARTIRE:     return -41060101;
                case ITEM_TYPE.EQUIP_BIKE_SADDLE:       return -41070101;
                default:
                    break;
            }
        }
        else if (bodyID == 21010002)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_BIKE_FRAME:        return -41020102;
                case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:   return -41030102;
                case ITEM_TYPE.EQUIP_BIKE_GEAR:         return -41040102;
                case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:    return -41050102;
                case ITEM_TYPE.EQUIP_BIKE_REARTIRE:     return -41060102;
                case ITEM_TYPE.EQUIP_BIKE_SADDLE:       return -41070102;
                default:
                    break;
            }
        }
        else if (bodyID == 21020001)
        {
            switch (type)
            {
                case ITEM_TYPE.EQUIP_BIKE_FRAME:        return -41020104;
                case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:   return -41030104;
                case ITEM_TYPE.EQUIP_BIKE_GEAR:         return -41040104;
                case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:    return -41050104;
                case ITEM_TYPE.EQUIP_BIKE_REARTIRE:     return -41060104;
                case ITEM_TYPE.EQUIP_BIKE_SADDLE:       return -41070104;
                default:
                    break;
            }
        }
        // Any type that is not a bike part falls through every switch to 0, and EQUIP_BIKE_SET is
        // one of them. Get_BasicBike relies on this to return 0 for types that have no basic bike
        // part.
        return 0;
    }


    /// <summary>
    /// Returns the same six ids as the first switch of Get_BasicWearUID, but takes no body id. Any
    /// other type gives 0.
    /// </summary>
    public static int Get_BasicUnderWear(this global::ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.EQUIP_WEAR_HELMET:   return 42021601;
            case ITEM_TYPE.EQUIP_WEAR_JERSEY:   return 42031601;
            case ITEM_TYPE.EQUIP_WEAR_PANTS:    return 42041601;
            case ITEM_TYPE.EQUIP_WEAR_GLOVES:   return 42051601;
            case ITEM_TYPE.EQUIP_WEAR_SHOES:    return 42061601;
            case ITEM_TYPE.EQUIP_WEAR_PADS:     return 42071601;
            default:
                break;
        }
        return 0;
    }

    public static int Get_BasicBike(this global::ITEM_TYPE type)
    {
        // The basic bike parts are the same for every body, and any other type gives 0.
        return type.Get_BasicBikeUID(0);
    }




    // 코스튬 아이템 타입에 따른 코스튬 파츠를 리턴한다.
    public static COSTUME_PARTS Get_CostumPartFromItemType(this global::ITEM_TYPE type)
    {
        // The slot names differ between the two enums here: gloves map to PARTS_GLOVE and pads map
        // to PARTS_SAFEPAD.
        switch (type)
        {
            case ITEM_TYPE.EQUIP_WEAR_HELMET:   return COSTUME_PARTS.PARTS_HELMET;
            case ITEM_TYPE.EQUIP_WEAR_JERSEY:   return COSTUME_PARTS.PARTS_JERSEY;
            case ITEM_TYPE.EQUIP_WEAR_PANTS:    return COSTUME_PARTS.PARTS_PANTS;
            case ITEM_TYPE.EQUIP_WEAR_GLOVES:   return COSTUME_PARTS.PARTS_GLOVE;
            case ITEM_TYPE.EQUIP_WEAR_SHOES:    return COSTUME_PARTS.PARTS_SHOES;
            case ITEM_TYPE.EQUIP_WEAR_PADS:     return COSTUME_PARTS.PARTS_SAFEPAD;
            default:
                break;
        }

        // EQUIP_WEAR_SET has no case above, so a set lands here with NONE, along with every
        // non-wear type.
        return COSTUME_PARTS.NONE;
    }

    // 자전거 세트  아이템 타입에 따른 파츠를 리턴한다.
    public static BIKESET_PARTS Get_BikeSetPartFromItemType(this global::ITEM_TYPE type)
    {
        switch (type)
        {
            case ITEM_TYPE.EQUIP_BIKE_FRAME:        return BIKESET_PARTS.PARTS_FRAME;
            // The suspension item type corresponds to the PARTS_FORK slot. Code that looks up a
            // suspension part in BIKESET_PARTS has to use that name.
            case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:   return BIKESET_PARTS.PARTS_FORK;
            case ITEM_TYPE.EQUIP_BIKE_GEAR:         return BIKESET_PARTS.PARTS_GEAR;
            case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:    return BIKESET_PARTS.PARTS_FRONT_TIRE;
            case ITEM_TYPE.EQUIP_BIKE_REARTIRE:     return BIKESET_PARTS.PARTS_REAR_TIRE;
            case ITEM_TYPE.EQUIP_BIKE_SADDLE:       return BIKESET_PARTS.PARTS_SADDLE;

            default:
                break;
        }

        // EQUIP_BIKE_SET and every non-bike type give NONE.
        return BIKESET_PARTS.NONE;
    }
    #endregion

    #region [ 확장 함수 ]
    // 코스튬 세트인지 체크
    public static bool Check_TypeIsWearSet(this global::ITEM_TYPE type) { return type == ITEM_TYPE.EQUIP_WEAR_SET; }

    // 자전거 세트인지 체크
    public static bool Check_TypeIsBikeSet(this global::ITEM_TYPE type) { return type == ITEM_TYPE.EQUIP_BIKE_SET; }

    // 개별 코스튬 아이템인지 체크
    public static bool Check_TypeIsWear(this global::ITEM_TYPE type)
    {
        // Unlike Get_CostumPartFromItemType, this also returns true for EQUIP_WEAR_SET. Code that
        // needs a single slot can rule the set out with Check_TypeIsWearSet.
        return type == ITEM_TYPE.EQUIP_WEAR_HELMET
            || type == ITEM_TYPE.EQUIP_WEAR_JERSEY
            || type == ITEM_TYPE.EQUIP_WEAR_PANTS
            || type == ITEM_TYPE.EQUIP_WEAR_GLOVES
            || type == ITEM_TYPE.EQUIP_WEAR_PADS
            || type == ITEM_TYPE.EQUIP_WEAR_SHOES
            || type == ITEM_TYPE.EQUIP_WEAR_SET;// 세트로 나올 경우 상점 및 인벤에서 포함시켜야함.
    }

    // 개별의 자전거 아이템인지 체크
    public static bool Check_TypeIsBike(this global::ITEM_TYPE type)
    {
        // Returns true for any of the six bike part types or EQUIP_BIKE_SET; the order of the
        // comparisons does not matter. Get_BikeSetPartFromItemType returns NONE for the set, so it
        // is the one to use when a single part is needed.
        return type == ITEM_TYPE.EQUIP_BIKE_FRAME
            || type == ITEM_TYPE.EQUIP_BIKE_GEAR
            || type == ITEM_TYPE.EQUIP_BIKE_SUSPENSION
            || type == ITEM_TYPE.EQUIP_BIKE_FRONTTIRE
            || type == ITEM_TYPE.EQUIP_BIKE_REARTIRE
            || type == ITEM_TYPE.EQUIP_BIKE_SADDLE
            || type == ITEM_TYPE.EQUIP_BIKE_SET;// 세트로 나올 경우 상점 및 인벤에서 포함시켜야함
    }

    // 소모품이 액티브인지 체크
    public static bool Check_IsActive(this global::CONSUM_KEY type)
    {
        // Returns true for exactly the three CONSUMABLEITEM_ACTIVE keys. Check_ActiveType tests
        // the same three keys, so the two methods give the same answer for every key.
        switch (type)
        {
            case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00:
            case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01:
            case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02:
                return true;

            default:
                break;
        }

        return false;
    }

    // 상점에서 쓰이는 자전거 서브 탭 타입을 얻음
    public static SHOP_BIKE_SUBTAB_TPYE Get_BikeType(this global::ITEM_TYPE type)
    {
        // Unlike Get_BikeSetPartFromItemType, the set type has its own entry here, BIKESETITEM, so
        // a bike set gets its own shop tab. Unlisted types give NONE.
        switch (type)
        {
            case ITEM_TYPE.EQUIP_BIKE_FRAME:        return SHOP_BIKE_SUBTAB_TPYE.FRAME;
            case ITEM_TYPE.EQUIP_BIKE_SUSPENSION:   return SHOP_BIKE_SUBTAB_TPYE.SUSPERNSION;
            case ITEM_TYPE.EQUIP_BIKE_GEAR:         return SHOP_BIKE_SUBTAB_TPYE.GEAR;
            case ITEM_TYPE.EQUIP_BIKE_FRONTTIRE:    return SHOP_BIKE_SUBTAB_TPYE.FRONT_TIRE;
            case ITEM_TYPE.EQUIP_BIKE_REARTIRE:     return SHOP_BIKE_SUBTAB_TPYE.REAR_TIRE;
            case ITEM_TYPE.EQUIP_BIKE_SADDLE:       return SHOP_BIKE_SUBTAB_TPYE.SADDLE;
            case ITEM_TYPE.EQUIP_BIKE_SET:          return SHOP_BIKE_SUBTAB_TPYE.BIKESETITEM;
            default:
                break;
        }

        return SHOP_BIKE_SUBTAB_TPYE.NONE;
    }

    // 상점에서 쓰이는 착용복 서브 탭 타입을 얻음
    public static SHOP_WEAR_SUBTAB_TYPE Get_WearType(this global::ITEM_TYPE type)
    {
        // The wear counterpart of Get_BikeType: the six slots map to their tabs, and
        // EQUIP_WEAR_SET maps to the COSTUME tab.
        switch (type)
        {
            case ITEM_TYPE.EQUIP_WEAR_HELMET:   return SHOP_WEAR_SUBTAB_TYPE.HELMAT;
            case ITEM_TYPE.EQUIP_WEAR_JERSEY:   return SHOP_WEAR_SUBTAB_TYPE.JERSEY;
            case ITEM_TYPE.EQUIP_WEAR_PANTS:    return SHOP_WEAR_SUBTAB_TYPE.PANTS;
            case ITEM_TYPE.EQUIP_WEAR_GLOVES:   return SHOP_WEAR_SUBTAB_TYPE.GLOVE;
            case ITEM_TYPE.EQUIP_WEAR_PADS:     return SHOP_WEAR_SUBTAB_TYPE.SAFE_PAD;
            case ITEM_TYPE.EQUIP_WEAR_SHOES:    return SHOP_WEAR_SUBTAB_TYPE.SHOSE;
            case ITEM_TYPE.EQUIP_WEAR_SET:      return SHOP_WEAR_SUBTAB_TYPE.COSTUME;
            default:
                break;
        }

        return SHOP_WEAR_SUBTAB_TYPE.NONE;
    }

    // 소모품 키가 액티브 키인지 체크
    public static bool Check_ActiveType(this global::CONSUM_KEY type)
    {
        // Tests the same three keys as Check_IsActive. There is no default branch, so every other
        // key leaves the switch and returns false below.
        switch (type)
        {   
        case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_00:
        case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_01:
        case global::CONSUM_KEY.CONSUMABLEITEM_ACTIVE_02:
            {
                return true;
            }
        }

        return false;
    }

    // 미니게임 -> 스텟 키로 변경
    public static E_STATISTICS_KEY Get_TaskType(this global::HOME_BT_TYPE type)
    {
        // Groups minigame buttons by screen, not by character. The 18 home buttons map to
        // KEY_TASK_HOME, the 18 office buttons to KEY_TASK_OFFICE, and the six gym buttons to
        // KEY_TASK_GYM. Stacked case labels fall through to one return per group, so a new button
        // must be added to the right group or it gets NONE.
        switch (type)
        {
            //--------------------------------------------------------------------------------------
            // 집 화면
            //STEVE
            case global::HOME_BT_TYPE.HOME_STEVE_MOVIE:
            case global::HOME_BT_TYPE.HOME_STEVE_GAME:
            case global::HOME_BT_TYPE.HOME_STEVE_RC:
            case global::HOME_BT_TYPE.HOME_STEVE_DRONE:
            case global::HOME_BT_TYPE.HOME_STEVE_MUSIC:
            case global::HOME_BT_TYPE.HOME_STEVE_SLEEP:
            
            //DEVITO
            case global::HOME_BT_TYPE.HOME_DEVITO_TV:
            case global::HOME_BT_TYPE.HOME_DEVITO_SLEEP:
            case global::HOME_BT_TYPE.HOME_DEVITO_FOOD:
            case global::HOME_BT_TYPE.HOME_DEVITO_BASKET_BALL:
            case global::HOME_BT_TYPE.HOME_DEVITO_UKULELE:
            case global::HOME_BT_TYPE.HOME_DEVITO_SPRAY_FLOWER:

            //MARIE
            case global::HOME_BT_TYPE.HOME_MARIE_MAKEUP:
            case global::HOME_BT_TYPE.HOME_MARIE_PEDICURE:
            case global::HOME_BT_TYPE.HOME_MARIE_CAT:
            case global::HOME_BT_TYPE.HOME_MARIE_YOGA:
            case global::HOME_BT_TYPE.HOME_MARIE_READING_BOOK:
            case global::HOME_BT_TYPE.HOME_MARIE_SLEEP:
                return E_STATISTICS_KEY.KEY_TASK_HOME;

            //--------------------------------------------------------------------------------------
            // 사무실 화면
            case global::HOME_BT_TYPE.OFFICE_STEVE_DAILYTASK:
            case global::HOME_BT_TYPE.OFFICE_STEVE_PHONETASK:
            case global::HOME_BT_TYPE.OFFICE_STEVE_IDIEA:
            case global::HOME_BT_TYPE.OFFICE_STEVE_APPROVE:
            case global::HOME_BT_TYPE.OFFICE_STEVE_TELETASK:
            case global::HOME_BT_TYPE.OFFICE_STEVE_PAPERTASK:

            //DEVITO
            case global::HOME_BT_TYPE.OFFICE_DEVITO_REPAIR_KNIFE:
            case global::HOME_BT_TYPE.OFFICE_DEVITO_CUT:
            case global::HOME_BT_TYPE.OFFICE_DEVITO_BLENDER:
            case global::HOME_BT_TYPE.OFFICE_DEVITO_SOUP:
            case global::HOME_BT_TYPE.OFFICE_DEVITO_COOK:
            case global::HOME_BT_TYPE.OFFICE_DEVITO_PLATING:

            //MARIE
            case global::HOME_BT_TYPE.OFFICE_MARIE_DESIGN_SHOOT:
            case global::HOME_BT_TYPE.OFFICE_MARIE_DESIGN_ILLUSTRATION:
            case global::HOME_BT_TYPE.OFFICE_MARIE_CLOTH_CUT:
            case global::HOME_BT_TYPE.OFFICE_MARIE_BASTING:
            case global::HOME_BT_TYPE.OFFICE_MARIE_IRONING:
            case global::HOME_BT_TYPE.OFFICE_MARIE_SEWING:
                return E_STATISTICS_KEY.KEY_TASK_OFFICE;

            //--------------------------------------------------------------------------------------
            //헬스장 화면
            case global::HOME_BT_TYPE.GYM_UPBX:
            case global::HOME_BT_TYPE.GYM_BALX:
            case global::HOME_BT_TYPE.GYM_STERCH:
            case global::HOME_BT_TYPE.GYM_RUNNING:
            case global::HOME_BT_TYPE.GYM_CYCLE:
            case global::HOME_BT_TYPE.GYM_LBEX:
                return E_STATISTICS_KEY.KEY_TASK_GYM;

            //--------------------------------------------------------------------------------------
            default:
                break;
        }
        
        // Any button missing from the three groups ends here with NONE.
        return E_STATISTICS_KEY.NONE;
    }
    // 획득한 박스의 종류별 키
    public static E_STATISTICS_KEY Get_BoxObtain(this global::TYPE_KEY type)
    {
        // Maps the five random-box tiers, from bronze to diamond, to their obtain counters.
        // Get_BoxOpen uses the same five tiers for the open counters, so a new tier needs an entry
        // in both methods.
        switch (type)
        {
            case global::TYPE_KEY.ITEM_RANDOMBOX_BRONZE:     return E_STATISTICS_KEY.KEY_BOX_BRONZE_OBTAIN;     
            case global::TYPE_KEY.ITEM_RANDOMBOX_SILVER:     return E_STATISTICS_KEY.KEY_BOX_SILVER_OBTAIN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_GOLD:       return E_STATISTICS_KEY.KEY_BOX_GOLD_OBTAIN;      
            case global::TYPE_KEY.ITEM_RANDOMBOX_CRYSTAL:    return E_STATISTICS_KEY.KEY_BOX_CRYSTAL_OBTAIN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_DIAMOND:    return E_STATISTICS_KEY.KEY_BOX_DIAMOND_OBTAIN;   
            default:
                break;
        }

        // Any type key that is not one of the five random boxes gives NONE.
        return E_STATISTICS_KEY.NONE;
    }
    // 개봉한 박스의 종류별 키
    public static E_STATISTICS_KEY Get_BoxOpen(this global::TYPE_KEY type)
    {
        switch (type)
        {
            case global::TYPE_KEY.ITEM_RANDOMBOX_BRONZE:     return E_STATISTICS_KEY.KEY_BOX_BRONZE_OPEN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_SILVER:     return E_STATISTICS_KEY.KEY_BOX_SILVER_OPEN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_GOLD:       return E_STATISTICS_KEY.KEY_BOX_GOLD_OPEN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_CRYSTAL:    return E_STATISTICS_KEY.KEY_BOX_CRYSTAL_OPEN;
            case global::TYPE_KEY.ITEM_RANDOMBOX_DIAMOND:    return E_STATISTICS_KEY.KEY_BOX_DIAMOND_OPEN;
            default:
                break;
        }

        return E_STATISTICS_KEY.NONE;
    }
    // 경주 결과 통계 키
    public static E_STATISTICS_KEY Get_RaceResultStatisticsKey(this global::ResultRank resultRank)
    {
        // There is one statistics key for each finishing place from first to fourth, plus one for
        // retirement; for example, Rank_3ST gives KEY_RACE_3rd.
        switch (resultRank)
        {
            case ResultRank.Rank_1ST:
                return E_STATISTICS_KEY.KEY_RACE_1st;

            case ResultRank.Rank_2ST:
                return E_STATISTICS_KEY.KEY_RACE_2nd;

            case ResultRank.Rank_3ST:
                return E_STATISTICS_KEY.KEY_RACE_3rd;

            case ResultRank.Rank_4ST:
                return E_STATISTICS_KEY.KEY_RACE_4th;

            case ResultRank.Rank_Retire:
                return E_STATISTICS_KEY.KEY_RACE_Retier;

            default:
                break;
        }

        // Any other ResultRank value returns NONE.
        return E_STATISTICS_KEY.NONE;
    }
    // 월드 그랑프리 결과 통계 키
    public static E_STATISTICS_KEY Get_WGPResultStatisticsKey(this global::ResultRank resultRank)
    {
        // World Grand Prix results are counted only as a win or a loss. Rank_1ST is a win, while
        // second to fourth place and retirement are all losses.
        switch (resultRank)
        {
            case ResultRank.Rank_1ST:
                return E_STATISTICS_KEY.KEY_WGP_WIN;

            case ResultRank.Rank_2ST:
            case ResultRank.Rank_3ST:
            case ResultRank.Rank_4ST:
            case ResultRank.Rank_Retire:
                return E_STATISTICS_KEY.KEY_WGP_LOSE;

            default:
                break;
        }

        // A rank outside those five counts as neither a win nor a loss.
        return E_STATISTICS_KEY.NONE;
    }
    #endregion
}
