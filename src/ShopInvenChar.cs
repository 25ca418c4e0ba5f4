/*
 * Drives a shop preview character. Integer fields hold the item IDs for each wear and bike slot
 * being tried on, and PreEquipShopProduct turns them into attached model parts.
 * Progress_PreEquipItem is the entry point for a picked item: it refills the other category from
 * the items equipped in the character DB, writes the picked item (or a set's fixed parts) into its
 * slot fields, and then rebuilds the whole look. During a rebuild a set's parts win over single
 * slot fields, and empty wear slots fall back to the play character's basic wear. EquipShopProduct
 * and Progress_CharacterEquip instead render what the character DB has equipped, ignoring the
 * preview fields.
 */
using UnityEngine;

/// <summary>
/// Parts are attached through Progress_AddEquipmentPartsByItemData, which is not declared in this
/// class and comes from BaseCharModel. It takes one model path and one material path per call. The
/// DB-driven methods go through AssemblyCharacter instead.
/// </summary>
public class ShopInvenChar : BaseCharModel
{
    /// <summary>
    /// Unity shows this header above the slot ID fields in the Inspector. Each field holds an item
    /// ID, and 0 means nothing is chosen for that slot. The Refresh and Release methods and
    /// Progress_PreEquipItem write these fields, and the PreEquip rendering methods read them.
    /// </summary>
    [Header("장착된 아이템 리스트")]
    public int iCostumeItemIdx = 0;
    /// <summary>
    /// Individual wear slot IDs, used by the rebuild only where no known wear set supplies that
    /// slot.
    /// </summary>
    public int iShopProductHelmatIdx = 0;
    public int iShopProductJerseyIdx = 0;
    public int iShopProductPantsIdx = 0;
    public int iShopProductGloveIdx = 0;
    public int iShopProductSafePadIdx = 0;
    public int iShopProductShoseIdx = 0;
    /// <summary>
    /// Bike set ID. A recognised set supplies all six bike part IDs and outranks the per-part
    /// fields below during a rebuild.
    /// </summary>
    public int iBikeSetItemIdx = 0;
    /// <summary>
    /// Per-part bike IDs. A part that is 0 and not supplied by a set gets
    /// ExtensionMethod.Get_BasicBikeUID for its type, using the bodyID of the DB cached in Awake.
    /// </summary>
    public int iShopProductFrameIdx = 0;
    public int iShopProductForkIdx = 0;
    public int iShopProductCrankIdx = 0;
    public int iShopProductRearIdx = 0;
    public int iShopProductFrontIdx = 0;
    public int iShopProductSeatIdx = 0;
    // 상점 컨트롤용 변수
    private Animator myAnimator = null;
    /// <summary>
    /// Character DB fetched once in Awake. EquipShopProduct renders from it, and every bike
    /// fallback reads its bodyID, so those calls depend on Awake having run. Other methods fetch
    /// the DB again through ItemDB.Get_CharacterDB.
    /// </summary>
    private CharacterDB curDBPack = null;
    /// <summary>
    /// Shares storage with iShopProductGloveIdx. The preview code writes gloves through this
    /// property while RefreshCurrentWear writes the field directly; both end up in the same value.
    /// </summary>
    public int iShopProductGloveID { get { return iShopProductGloveIdx; } set { iShopProductGloveIdx = value; } }

    private void Awake()
    {
        // Unity calls Awake before Start, so curDBPack is set before the idle state starts
        // playing.
        curDBPack = ItemDB.Get_CharacterDB();
    }
    // Use this for initialization
    private void Start()
    {
        // The Animator must be on the same GameObject. GetComponent returns null otherwise, and
        // the Play call below would then throw.
        myAnimator = GetComponent<Animator>();
        // Plays the named state on layer 0 from normalized time 0, so it always starts from its
        // first frame when this object starts.
        myAnimator.Play("ZalveRoSteveSelectIdle", 0, 0f);
    }
    /// <summary>
    /// DB에 있는 아이템을 미리 입는다.
    /// </summary>
    /// <param name="itemIdx">아이템 고유번호</param>
    public void Progress_PreEquipItem(int itemIdx)
    {
        // Fresh DB lookup for the currently equipped IDs, which fill every slot the picked item
        // does not cover. After the slot fields are updated, the method ends by calling the
        // parameterless PreEquipShopProduct, which rebuilds both wear and bike from these fields.
        CharacterDB curPack = ItemDB.Get_CharacterDB();

        // preItem is dereferenced right away without a null check, so itemIdx must name an item
        // that Get_DBItem returns.
        ItemData preItem = TableManager.GetInstance().Get_DBItem(itemIdx);

        // Bike pick. RefreshCurrentWear first copies the equipped wear and wear set from the DB
        // into the wear fields, dropping any wear that was only being previewed. The character
        // then shows its real outfit with the trial bike.
        if (preItem.Check_TypeIsBike())
        {
            // 자전거 고르면, 입고있는 의상 부터 벗어.

            RefreshCurrentWear();

            // 자전거 셋트인가부터.
            if (!preItem.Check_TypeIsBikeSet()) { iBikeSetItemIdx = 0; }

            // Each part takes the picked item's ID if the item is of that part type, and otherwise
            // the part the DB has equipped, so only one single bike part is previewed at a time.
            // Example: preview frame F1, then pick fork K2; the frame field returns to the
            // equipped frame and the fork field becomes K2.
            iShopProductFrameIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_FRAME)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_FRAME);
            iShopProductForkIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SUSPENSION)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_SUSPENSION);
            iShopProductCrankIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_GEAR)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_GEAR);
            iShopProductRearIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_REARTIRE)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_REARTIRE);
            iShopProductFrontIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE);
            iShopProductSeatIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SADDLE)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_SADDLE);
            // Set pick. The six per-part values just read from the DB are about to be replaced
            // wholesale.
            if (preItem.Check_ItemType(ITEM_TYPE.EQUIP_BIKE_SET))
            {
                // Zeroes all six parts and the set index first, so a set ID with no case below
                // leaves every part at 0. The rebuild then resolves each such part to its basic
                // bike ID.
                ReleaseAllBikeItem();

                iBikeSetItemIdx = preItem.itemID;
                // Example: set 41011201 sets frame 41021201, fork 41031201, crank 41041201, front
                // 41051201, rear 41061201 and seat 41071201. The rebuild methods map the same set
                // IDs to the same parts again, so a new set must be added to this switch and to
                // each of those tables.
                switch (iBikeSetItemIdx)
                {
                    case 41011101: 
                        iShopProductFrameIdx = 41021101;
                        iShopProductForkIdx = 41031101;
                        iShopProductCrankIdx = 41041101;
                        iShopProductFrontIdx = 41051101;
                        iShopProductRearIdx = 41061101;
                        iShopProductSeatIdx = 41071101;
                        break;
                    case 41011201:
                        iShopProductFrameIdx = 41021201;
                        iShopProductForkIdx = 41031201;
                        iShopProductCrankIdx = 41041201;
                        iShopProductFrontIdx = 41051201;
                        iShopProductRearIdx = 41061201;
                        iShopProductSeatIdx = 41071201;
                        break;
                    case 41011301:
                        iShopProductFrameIdx = 41021301;
                        iShopProductForkIdx = 41031301;
                        iShopProductCrankIdx = 41041301;
                        iShopProductFrontIdx = 41051301;
                        iShopProductRearIdx = 41061301;
                        iShopProductSeatIdx = 41071301;
                        break;
                }                
            }
        }
        else
        {
            // Wear pick, mirroring the bike branch. The bike fields and the bike set are reset to
            // what the DB has equipped.
            RefreshCurrentBike();

            // A single piece cancels a previewed set. Example: after previewing a set, picking
            // helmet H clears iCostumeItemIdx. The rebuild then uses H for the helmet and the DB's
            // equipped pieces for the other slots.
            if (!preItem.Check_TypeIsWearSet()) { iCostumeItemIdx = 0; }

            // Same per-slot rule as the bike parts: the picked item's ID for its own type, and the
            // equipped ID for the rest.
            iShopProductHelmatIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_HELMET)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_HELMET);
            iShopProductJerseyIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_JERSEY)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_JERSEY);
            iShopProductPantsIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_PANTS)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_PANTS);
            // Written through the glove property, which stores into iShopProductGloveIdx.
            iShopProductGloveID = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_GLOVES)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_GLOVES);
            iShopProductShoseIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_SHOES)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_SHOES);
            iShopProductSafePadIdx = (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_PADS)) ? preItem.itemID : curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_PADS);

            // Set pick. The six values just taken from the DB are replaced below.
            if (preItem.Check_ItemType(ITEM_TYPE.EQUIP_WEAR_SET))
            {
                // Clears all six wear fields and the set index. Pads therefore end at 0 for every
                // set case except 42010099, and an unlisted set leaves the other five slots at 0
                // as well.
                ReleaseAllWearItem();

                iCostumeItemIdx = preItem.itemID;
                // Example: set 42010004 sets helmet 42021401, jersey 42031401, pants 42041401,
                // gloves 42061401 and the iShopProductShoseIdx field to 42051401. The rendering
                // methods also derive these pieces from the set index, so the two tables must
                // agree.
                switch (iCostumeItemIdx)
                {
                    case 42010001:
                        iShopProductHelmatIdx = 42021101;
                        iShopProductJerseyIdx = 42031101;
                        iShopProductPantsIdx = 42041101;
                        iShopProductGloveID = 42061101;
                        iShopProductShoseIdx = 42051101;
                        break;
                    case 42010002:
                        iShopProductHelmatIdx = 42021201;
                        iShopProductJerseyIdx = 42031201;
                        iShopProductPantsIdx = 42041201;
                        iShopProductGloveID = 42061201;
                        iShopProductShoseIdx = 42051201;
                        break;
                    case 42010003:
                        iShopProductHelmatIdx = 42021301;
                        iShopProductJerseyIdx = 42031301;
                        iShopProductPantsIdx = 42041301;
                        iShopProductGloveID = 42061301;
                        iShopProductShoseIdx = 42051301;
                        break;
                    case 42010004:
                        iShopProductHelmatIdx = 42021401;
                        iShopProductJerseyIdx = 42031401;
                        iShopProductPantsIdx = 42041401;
                        iShopProductGloveID = 42061401;
                        iShopProductShoseIdx = 42051401;
                        break;
                    case 42010005:
                        iShopProductHelmatIdx = 42021501;
                        iShopProductJerseyIdx = 42031501;
                        iShopProductPantsIdx = 42041501;
                        iShopProductGloveID = 42061501;
                        iShopProductShoseIdx = 42051501;
                        break;
                    // The only set case that also fills the pad field.
                    case 42010099:
                        iShopProductHelmatIdx = 42029901;
                        iShopProductJerseyIdx = 42039901;
                        iShopProductPantsIdx = 42049901;
                        iShopProductGloveID = 42069901;
                        iShopProductShoseIdx = 42059901;
                        iShopProductSafePadIdx = 42079901;
                        break;
                }
            }
        }
        // 장비 갱신 해서 다시 표시하라고 하자.
        PreEquipShopProduct();
    }

    /// <summary>
    /// Zeroes the six wear fields and the wear set. Progress_PreEquipItem calls it before applying
    /// a wear set, so the set's pieces start from empty slots rather than from equipped ones.
    /// </summary>
    public void ReleaseAllWearItem()
    {
        iShopProductHelmatIdx = 0;
        iShopProductJerseyIdx = 0;
        iShopProductPantsIdx = 0;
        iShopProductGloveID = 0;
        iShopProductShoseIdx = 0;
        iShopProductSafePadIdx = 0;
        iCostumeItemIdx = 0;
    }

    /// <summary>
    /// Zeroes the six bike part fields and the bike set. It is used before a bike set is applied,
    /// so parts missing from the set stay 0 and fall back to basic IDs in the rebuild.
    /// </summary>
    public void ReleaseAllBikeItem()
    {
        iShopProductFrameIdx = 0;
        iShopProductForkIdx = 0;
        iShopProductCrankIdx = 0;
        iShopProductRearIdx = 0;
        iShopProductFrontIdx = 0;
        iShopProductSeatIdx = 0;
        iBikeSetItemIdx = 0;
    }

    /// <summary>
    /// Shows the character as the DB has it equipped and ignores the preview fields. It clears the
    /// attached skinned meshes, has AssemblyCharacter build wear and then bike from a freshly
    /// fetched character DB, and resets the transform.
    /// </summary>
    public void Progress_CharacterEquip()
    {
        // Clearing first keeps parts from an earlier preview or equip from staying on the model
        // alongside the new ones.
        AssemblyCharacter.To_ClearSkinnedMeshData(this.gameObject);
        AssemblyCharacter.Progress_WearEquip(this.gameObject, ItemDB.Get_CharacterDB());
        AssemblyCharacter.Progress_BikeEquip(this.gameObject, ItemDB.Get_CharacterDB());

        // World position is zeroed first, then local position, so under a parent the object ends
        // at the parent's origin. Scale becomes 1, and localRotation gets a default-constructed
        // Quaternion. Most display methods here end with this same block; EquipShopProduct does
        // not.
        this.gameObject.transform.position = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        this.gameObject.transform.localRotation = new Quaternion(); 
    }

    /// <summary>
    /// Copies the DB's equipped wear set and six wear pieces into the fields. Gloves are written to
    /// iShopProductGloveIdx directly, which the glove property reads back.
    /// </summary>
    private void RefreshCurrentWear()
    {
        CharacterDB curPack = ItemDB.Get_CharacterDB();
        iCostumeItemIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_SET);
        iShopProductHelmatIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_HELMET);
        iShopProductJerseyIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_JERSEY);
        iShopProductPantsIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_PANTS);
        iShopProductGloveIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_GLOVES);
        iShopProductSafePadIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_PADS);
        iShopProductShoseIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_WEAR_SHOES);
    }

    /// <summary>
    /// Copies the DB's equipped bike set and six bike parts into the fields.
    /// </summary>
    private void RefreshCurrentBike()
    {
        CharacterDB curPack = ItemDB.Get_CharacterDB();
        iBikeSetItemIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_SET);
        iShopProductFrameIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_FRAME);
        iShopProductForkIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_SUSPENSION);
        iShopProductCrankIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_GEAR);
        iShopProductRearIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_REARTIRE);
        iShopProductFrontIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE);
        iShopProductSeatIdx = curPack.Get_EquipedItemID(ITEM_TYPE.EQUIP_BIKE_SADDLE);
    }

    #region Now 쇼핑 인벤토리 장비하기
    /// <summary>
    /// Attaches one part from its look data for the given character, reading the model path and
    /// material path and passing them on as a pair.
    /// </summary>
    private void Progress_EquipParts(ItemLookOutData lookData, KEY_CHARACTER_LIST character)
    {
        // Both paths are chosen per character, so the same item can use different meshes and
        // materials for different characters.
        string modelPath = lookData.Get_LookOutModelPath(character);
        string materialPath = lookData.Get_LookOutMaterialPath(character);
        Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
    }

    /// <summary>
    /// 실제로 모델을 붙일 때 사용. Start() 이후에 사용
    /// </summary>
    public void EquipShopProduct()
    {
        // Renders the DB state cached in Awake through AssemblyCharacter after clearing the
        // meshes, assembling wear before bike. There is no transform reset here.
        AssemblyCharacter.To_ClearSkinnedMeshData(this.gameObject);
        Progress_EquipWear();
        Progress_EquipBike();
    }

    /// <summary>
    /// 의상 아이템 입히기
    /// </summary>
    private void Progress_EquipWear()
    {
        Debug.Log("의상");
        // Uses curDBPack rather than the shop fields, so preview selections are not shown by this
        // path.
        AssemblyCharacter.Progress_WearEquip(this.gameObject, curDBPack);
    }

    /// <summary>
    /// 바이크 아이템 입히기
    /// </summary>
    private void Progress_EquipBike()
    {
        Debug.Log("바이크");
        // Same as the wear step, reading bike data from curDBPack.
        AssemblyCharacter.Progress_BikeEquip(this.gameObject, curDBPack);
    }
    #endregion

    #region old
    /// <summary>
    /// Rebuilds the whole preview from the slot fields. It clears the meshes, resolves and attaches
    /// the five wear slots plus pads, then the six bike parts, and then resets the transform.
    /// Progress_PreEquipItem calls it after updating the fields. The wear half matches
    /// Progress_PreEquipWear and the bike half matches Progress_PreEquipBike, but those two do not
    /// clear meshes first.
    /// </summary>
    public void PreEquipShopProduct()
    {
        Debug.Log("사전입기");
        // Without this clear, each call would stack another set of parts on the model.
        AssemblyCharacter.To_ClearSkinnedMeshData(this.gameObject);
        // The play character decides which model and material paths each look data returns, and
        // which basic wear is used as a fallback.
        KEY_CHARACTER_LIST curCharacter = ItemDB.userData.Get_PlayCharacterEnum();

        string modelPath = string.Empty;
        string materialPath = string.Empty;
        // Path of an alternative jersey or pants model, attached only when no pads will be drawn.
        string modelPath_off = string.Empty;

        // Final ID per wear slot after the set-then-field priority below. A value of 0 means
        // nothing was chosen for that slot.
        int preEquipHelmat = 0;
        int preEquipJersey = 0;
        int preEquipPants = 0;
        int preEquipGlove = 0;
        int preEquipPads = 0;
        int preEquipShose = 0;

        // Pieces supplied by the wear set. They stay 0 when no known set is active.
        int preSetHelmat = 0;
        int preSetJersey = 0;
        int preSetPants = 0;
        int preSetGlove = 0;
        int preSetShose = 0;
        int preSetPads = 0;

        #region 미리 코스튬 아이템 확인하기
        // Whether this lookup returns null changes how pads are chosen further down, not just the
        // set pieces.
        ItemData check_preEquipWearSetItem = TableManager.GetInstance().Get_DBItem(iCostumeItemIdx);
        if (check_preEquipWearSetItem != null)
        {
            // Known sets map to fixed piece IDs. A set item with any other ID leaves all set
            // pieces at 0, so the individual fields decide. Example: 42010005 gives helmet
            // 42021501 and gloves 42061501.
            if (check_preEquipWearSetItem.itemID == 42010001)
            {
                preSetHelmat = 42021101;
                preSetJersey = 42031101;
                preSetPants = 42041101;
                preSetGlove = 42061101;
                preSetShose = 42051101;
            }
            else if (check_preEquipWearSetItem.itemID == 42010002)
            {
                preSetHelmat = 42021201;
                preSetJersey = 42031201;
                preSetPants = 42041201;
                preSetGlove = 42061201;
                preSetShose = 42051201;
            }
            else if (check_preEquipWearSetItem.itemID == 42010003)
            {
                preSetHelmat = 42021301;
                preSetJersey = 42031301;
                preSetPants = 42041301;
                preSetGlove = 42061301;
                preSetShose = 42051301;
            }
            else if (check_preEquipWearSetItem.itemID == 42010004)
            {
                preSetHelmat = 42021401;
                preSetJersey = 42031401;
                preSetPants = 42041401;
                preSetGlove = 42061401;
                preSetShose = 42051401;
            }
            else if (check_preEquipWearSetItem.itemID == 42010005)
            {
                preSetHelmat = 42021501;
                preSetJersey = 42031501;
                preSetPants = 42041501;
                preSetGlove = 42061501;
                preSetShose = 42051501;
            }
            else if (check_preEquipWearSetItem.itemID == 42010099)
            {
                preSetHelmat = 42029901;
                preSetJersey = 42039901;
                preSetPants = 42049901;
                preSetGlove = 42069901;
                preSetShose = 42059901;
                preSetPads = 42079901;
            }
        }
        #endregion 미리 코스튬 아이템 확인하기

        #region 전체 아이템 정리하기
        // Each wear slot resolves in priority order: the set's piece, then the slot field,
        // otherwise 0. Example: set 42010002 with helmet field H gives 42021201; no set and H
        // gives H; no set and a 0 field leaves 0.
        if (preSetHelmat != 0) { preEquipHelmat = preSetHelmat; }
        else if (iShopProductHelmatIdx != 0) { preEquipHelmat = iShopProductHelmatIdx; }

        if (preSetJersey != 0) { preEquipJersey = preSetJersey; }
        else if (iShopProductJerseyIdx != 0) { preEquipJersey = iShopProductJerseyIdx; }

        if (preSetPants != 0) { preEquipPants = preSetPants; }
        else if (iShopProductPantsIdx != 0) { preEquipPants = iShopProductPantsIdx; }

        if (preSetGlove != 0) { preEquipGlove = preSetGlove; }
        else if (iShopProductGloveID != 0) { preEquipGlove = iShopProductGloveID; }

        if (preSetShose != 0) { preEquipShose = preSetShose; }
        else if (iShopProductShoseIdx != 0) { preEquipShose = iShopProductShoseIdx; }

        // Pads follow their own rule. If the set lookup returned an item, pads come only from set
        // 42010099 and otherwise stay 0, even when iShopProductSafePadIdx is set. The pad field is
        // used only when that lookup returned null. Example: set 42010003 with pad field P gives
        // 0, so no pads are drawn and off models may be added.
        if (check_preEquipWearSetItem != null)
        {
            if (check_preEquipWearSetItem.itemID == 42010099) { preEquipPads = preSetPads; }
        }
        else if (check_preEquipWearSetItem == null && iShopProductSafePadIdx != 0) { preEquipPads = iShopProductSafePadIdx; }
        #endregion

        #region 선택된 아이템을 합성하기.
        // The item record and its look data are fetched for every slot, including slots left at 0.
        // A slot is drawn from its own data only when both lookups are non-null.
        ItemData check_preEquipItem01 = TableManager.GetInstance().Get_DBItem(preEquipHelmat);
        ItemData check_preEquipItem02 = TableManager.GetInstance().Get_DBItem(preEquipJersey);
        ItemData check_preEquipItem03 = TableManager.GetInstance().Get_DBItem(preEquipPants);
        ItemData check_preEquipItem04 = TableManager.GetInstance().Get_DBItem(preEquipGlove);
        ItemData check_preEquipItem05 = TableManager.GetInstance().Get_DBItem(preEquipShose);
        ItemData check_preEquipItem06 = TableManager.GetInstance().Get_DBItem(preEquipPads);

        ItemLookOutData lookData01 = TableManager.GetInstance().GetItemLookOutData(preEquipHelmat);
        ItemLookOutData lookData02 = TableManager.GetInstance().GetItemLookOutData(preEquipJersey);
        ItemLookOutData lookData03 = TableManager.GetInstance().GetItemLookOutData(preEquipPants);
        ItemLookOutData lookData04 = TableManager.GetInstance().GetItemLookOutData(preEquipGlove);
        ItemLookOutData lookData05 = TableManager.GetInstance().GetItemLookOutData(preEquipShose);
        ItemLookOutData lookData06 = TableManager.GetInstance().GetItemLookOutData(preEquipPads);

        #region 헬멧 관련
        // Helmet, jersey, pants, gloves and the iShopProductShoseIdx slot each attach a part in
        // either branch: their own look data when found, otherwise the basic piece for the play
        // character.
        if (check_preEquipItem01 != null && lookData01 != null)
        {
            modelPath = lookData01.Get_LookOutModelPath(curCharacter);
            materialPath = lookData01.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            // Basic wear is keyed by slot type and the play character's enum value.
            int basicHelmatUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_HELMET, (int)curCharacter);// 기본 개인 헬멧 ID를 얻는다

            // The look data for the basic ID is fetched twice and dereferenced without a null
            // check, so the table must contain it for every character.
            modelPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutMaterialPath(curCharacter);

            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 저지 관련
        // The jersey may carry an off model in addition to its main model.
        if (check_preEquipItem02 != null && lookData02 != null)
        {
            modelPath = lookData02.Get_LookOutModelPath(curCharacter);
            materialPath = lookData02.Get_LookOutMaterialPath(curCharacter);

            // Presence is tested on steveLookOutOffModlePath for every character, while the path
            // itself comes from Get_LookOutOffModelPath for curCharacter.
            if (lookData02.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData02.Get_LookOutOffModelPath(curCharacter); }
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

            // 특수의상이라면 예외처리, 보호대가 없다면.
            if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
            {
                // The off model is attached with the jersey's material, and only when both the pad
                // item and the pad look data are null, meaning no pads will be drawn.
                Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
            }
        }
        else
        {
            int basicJerseyUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_JERSEY, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 바지 관련
        // Pants follow the jersey's pattern, including the optional off model.
        if (check_preEquipItem03 != null && lookData03 != null)
        {
            modelPath = lookData03.Get_LookOutModelPath(curCharacter);
            materialPath = lookData03.Get_LookOutMaterialPath(curCharacter);

            // Reset before the pants check so an off model found for the jersey is not attached
            // again alongside pants that have none.
            modelPath_off = string.Empty;
            if (lookData03.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData03.Get_LookOutOffModelPath(curCharacter); }
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

            // 특수의상이라면 예외처리, 보호대가 없다면.
            if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
            {
                // Same pad condition as the jersey, using the pants material.
                Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
            }
        }
        else
        {
            int basicPantsUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_PANTS, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 글러브 관련
        // The glove ID came through the glove property, so it reflects iShopProductGloveIdx.
        if (check_preEquipItem04 != null && lookData04 != null)
        {
            modelPath = lookData04.Get_LookOutModelPath(curCharacter);
            materialPath = lookData04.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            int basicGloveUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_GLOVES, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion

        #region 신발 관련
        // Uses the resolved ID from the iShopProductShoseIdx field or the set, falling back to the
        // basic piece for the play character.
        if (check_preEquipItem05 != null && lookData05 != null)
        {
            modelPath = lookData05.Get_LookOutModelPath(curCharacter);
            materialPath = lookData05.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            int basicShoseUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_SHOES, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 무릎보호대 관련
        // Pads have no basic fallback. Without a resolved pad item and its look data, nothing is
        // attached for this slot.
        if (check_preEquipItem06 != null && lookData06 != null)
        {
            modelPath = lookData06.Get_LookOutModelPath(curCharacter);
            materialPath = lookData06.Get_LookOutMaterialPath(curCharacter);

            // Only the pad slot also checks the returned paths for null before attaching.
            if (modelPath != null && materialPath != null)
            {
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
        }

        #endregion 
        #endregion 
        #region 바이크 관련
        // Bike parts supplied by a set, followed by the final resolved ID per part.
        int preSetFrame = 0;
        int preSetSusPension = 0;
        int preSetGear = 0;
        int preSetSaddle = 0;
        int preSetFrontTire = 0;
        int preSetRearTire = 0;

        int preEquipFrame = 0;
        int preEquipSusPension = 0;
        int preEquipGear = 0;
        int preEquipSaddle = 0;
        int preEquipFrontTire = 0;
        int preEquipRearTire = 0;

        // Resolved like the wear set, but with three independent if statements instead of else-if.
        // Because the IDs differ, at most one of them matches.
        ItemData preEquipBikeSetItem = TableManager.GetInstance().Get_DBItem(iBikeSetItemIdx);
        if (preEquipBikeSetItem != null)
        {
            // Example: set 41011101 gives frame 41021101 and seat 41071101.
            if (preEquipBikeSetItem.itemID == 41011101)
            {
                preSetFrame = 41021101;
                preSetSusPension = 41031101;
                preSetGear = 41041101;
                preSetFrontTire = 41051101;
                preSetRearTire = 41061101;
                preSetSaddle = 41071101;
            }

            if (preEquipBikeSetItem.itemID == 41011201)
            {
                preSetFrame = 41021201;
                preSetSusPension = 41031201;
                preSetGear = 41041201;
                preSetFrontTire = 41051201;
                preSetRearTire = 41061201;
                preSetSaddle = 41071201;
            }

            if (preEquipBikeSetItem.itemID == 41011301)
            {
                preSetFrame = 41021301;
                preSetSusPension = 41031301;
                preSetGear = 41041301;
                preSetFrontTire = 41051301;
                preSetRearTire = 41061301;
                preSetSaddle = 41071301;
            }
        }

        // Each part resolves to the set's part, then the slot field, then Get_BasicBikeUID for its
        // type and the cached DB's bodyID. Bike parts therefore fall back at the ID stage, while
        // wear falls back at the look data stage. Example: no set and frame field 0 gives the
        // basic frame for that body.
        if (preSetFrame != 0) { preEquipFrame = preSetFrame; }
        else if (iShopProductFrameIdx != 0) { preEquipFrame = iShopProductFrameIdx; }
        else { preEquipFrame = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRAME, curDBPack.bodyID);}

        if (preSetSusPension != 0) { preEquipSusPension = preSetSusPension; }
        else if (iShopProductForkIdx != 0) { preEquipSusPension = iShopProductForkIdx; }
        else { preEquipSusPension = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SUSPENSION, curDBPack.bodyID); }

        if (preSetGear != 0) { preEquipGear = preSetGear; }
        else if (iShopProductCrankIdx != 0) { preEquipGear = iShopProductCrankIdx; }
        else { preEquipGear = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_GEAR, curDBPack.bodyID);}

        if (preSetSaddle != 0) { preEquipSaddle = preSetSaddle; }
        else if (iShopProductSeatIdx != 0) { preEquipSaddle = iShopProductSeatIdx; }
        else {preEquipSaddle = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SADDLE, curDBPack.bodyID);}

        if (preSetFrontTire != 0) { preEquipFrontTire = preSetFrontTire; }
        else if (iShopProductFrontIdx != 0) { preEquipFrontTire = iShopProductFrontIdx; }
        else {preEquipFrontTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE, curDBPack.bodyID);}

        if (preSetRearTire != 0) { preEquipRearTire = preSetRearTire; }
        else if (iShopProductRearIdx != 0) { preEquipRearTire = iShopProductRearIdx; }
        else {preEquipRearTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_REARTIRE, curDBPack.bodyID);}

        // As with wear, both the item record and the look data are needed for each part.
        ItemData check_PreEquipFrameItem = TableManager.GetInstance().Get_DBItem(preEquipFrame);
        ItemData check_PreEquipForkItem = TableManager.GetInstance().Get_DBItem(preEquipSusPension);
        ItemData check_PreEquipCrankItem = TableManager.GetInstance().Get_DBItem(preEquipGear);
        ItemData check_PreEquipSeatItem = TableManager.GetInstance().Get_DBItem(preEquipSaddle);
        ItemData check_PreEquipFrontItem = TableManager.GetInstance().Get_DBItem(preEquipFrontTire);
        ItemData check_PreEquipRearItem = TableManager.GetInstance().Get_DBItem(preEquipRearTire);

        ItemLookOutData lookFrame = TableManager.GetInstance().GetItemLookOutData(preEquipFrame);
        ItemLookOutData lookFork = TableManager.GetInstance().GetItemLookOutData(preEquipSusPension);
        ItemLookOutData lookCrank = TableManager.GetInstance().GetItemLookOutData(preEquipGear);
        ItemLookOutData lookSeat = TableManager.GetInstance().GetItemLookOutData(preEquipSaddle);
        ItemLookOutData lookFront = TableManager.GetInstance().GetItemLookOutData(preEquipFrontTire);
        ItemLookOutData lookRear = TableManager.GetInstance().GetItemLookOutData(preEquipRearTire);

        // A bike part is drawn only when both lookups succeed. A part missing either is skipped,
        // with no second fallback.
        if (check_PreEquipFrameItem != null && lookFrame != null)
        {
            modelPath = lookFrame.Get_LookOutModelPath(curCharacter);
            materialPath = lookFrame.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipForkItem != null && lookFork != null)
        {
            modelPath = lookFork.Get_LookOutModelPath(curCharacter);
            materialPath = lookFork.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipCrankItem != null && lookCrank != null)
        {
            modelPath = lookCrank.Get_LookOutModelPath(curCharacter);
            materialPath = lookCrank.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipSeatItem != null && lookSeat != null)
        {
            modelPath = lookSeat.Get_LookOutModelPath(curCharacter);
            materialPath = lookSeat.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipFrontItem != null && lookFront != null)
        {
            modelPath = lookFront.Get_LookOutModelPath(curCharacter);
            materialPath = lookFront.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipRearItem != null && lookRear != null)
        {
            modelPath = lookRear.Get_LookOutModelPath(curCharacter);
            materialPath = lookRear.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        #endregion 

        // Transform reset after all parts are attached, the same as in Progress_CharacterEquip.
        this.gameObject.transform.position = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        this.gameObject.transform.localRotation = new Quaternion();
    }
    #endregion 

    /// <summary>
    /// Rebuilds only the category of preEquipItem. After the same mesh clear, it runs the wear half
    /// for a wear item, the bike half for a bike item, and nothing when the item is neither, then
    /// resets the transform. The other category is not attached again here. preEquipItem is
    /// dereferenced without a null check and is used only for its type; the drawn IDs still come
    /// from the slot fields.
    /// </summary>
    public void PreEquipShopProduct(ItemData preEquipItem)
    {
        Debug.Log("사전입기");
        // The clear affects the whole model, while only one category is reassembled below.
        AssemblyCharacter.To_ClearSkinnedMeshData(this.gameObject);
        KEY_CHARACTER_LIST curCharacter = ItemDB.userData.Get_PlayCharacterEnum();

        string modelPath = string.Empty;
        string materialPath = string.Empty;
        string modelPath_off = string.Empty;

        // Branches on Check_TypeIsWear, whereas Progress_PreEquipItem branches on Check_TypeIsBike
        // alone.
        if (preEquipItem.Check_TypeIsWear())
        {
            int preEquipHelmat = 0;
            int preEquipJersey = 0;
            int preEquipPants = 0;
            int preEquipGlove = 0;
            int preEquipPads = 0;
            int preEquipShose = 0;

            int preSetHelmat = 0;
            int preSetJersey = 0;
            int preSetPants = 0;
            int preSetGlove = 0;
            int preSetShose = 0;
            int preSetPads = 0;

            #region 미리 코스튬 아이템 확인하기
            // Same wear set table as the other rebuild methods and Progress_PreEquipItem. All
            // copies must change together.
            ItemData check_preEquipWearSetItem = TableManager.GetInstance().Get_DBItem(iCostumeItemIdx);
            if (check_preEquipWearSetItem != null)
            {
                if (check_preEquipWearSetItem.itemID == 42010001)
                {
                    preSetHelmat = 42021101;
                    preSetJersey = 42031101;
                    preSetPants = 42041101;
                    preSetGlove = 42061101;
                    preSetShose = 42051101;
                }
                else if (check_preEquipWearSetItem.itemID == 42010002)
                {
                    preSetHelmat = 42021201;
                    preSetJersey = 42031201;
                    preSetPants = 42041201;
                    preSetGlove = 42061201;
                    preSetShose = 42051201;
                }
                else if (check_preEquipWearSetItem.itemID == 42010003)
                {
                    preSetHelmat = 42021301;
                    preSetJersey = 42031301;
                    preSetPants = 42041301;
                    preSetGlove = 42061301;
                    preSetShose = 42051301;
                }
                else if (check_preEquipWearSetItem.itemID == 42010004)
                {
                    preSetHelmat = 42021401;
                    preSetJersey = 42031401;
                    preSetPants = 42041401;
                    preSetGlove = 42061401;
                    preSetShose = 42051401;
                }
                else if (check_preEquipWearSetItem.itemID == 42010005)
                {
                    preSetHelmat = 42021501;
                    preSetJersey = 42031501;
                    preSetPants = 42041501;
                    preSetGlove = 42061501;
                    preSetShose = 42051501;
                }
                else if (check_preEquipWearSetItem.itemID == 42010099)
                {
                    preSetHelmat = 42029901;
                    preSetJersey = 42039901;
                    preSetPants = 42049901;
                    preSetGlove = 42069901;
                    preSetShose = 42059901;
                    preSetPads = 42079901;
                }
            }
            #endregion 미리 코스튬 아이템 확인하기

            #region 전체 아이템 정리하기
            // Set piece first, then the slot field, otherwise 0.
            if (preSetHelmat != 0) { preEquipHelmat = preSetHelmat; }
            else if (iShopProductHelmatIdx != 0) { preEquipHelmat = iShopProductHelmatIdx; }

            if (preSetJersey != 0) { preEquipJersey = preSetJersey; }
            else if (iShopProductJerseyIdx != 0) { preEquipJersey = iShopProductJerseyIdx; }

            if (preSetPants != 0) { preEquipPants = preSetPants; }
            else if (iShopProductPantsIdx != 0) { preEquipPants = iShopProductPantsIdx; }

            if (preSetGlove != 0) { preEquipGlove = preSetGlove; }
            else if (iShopProductGloveID != 0) { preEquipGlove = iShopProductGloveID; }

            if (preSetShose != 0) { preEquipShose = preSetShose; }
            else if (iShopProductShoseIdx != 0) { preEquipShose = iShopProductShoseIdx; }

            // Same pad rule: with a set item present, only 42010099 supplies pads.
            if (check_preEquipWearSetItem != null)
            {
                if (check_preEquipWearSetItem.itemID == 42010099) { preEquipPads = preSetPads; }
            }
            else if (check_preEquipWearSetItem == null && iShopProductSafePadIdx != 0) { preEquipPads = iShopProductSafePadIdx; }
            #endregion

            #region 선택된 아이템을 합성하기.
            // Item and look data are fetched per slot; both must be non-null for a slot to use its
            // own data.
            ItemData check_preEquipItem01 = TableManager.GetInstance().Get_DBItem(preEquipHelmat);
            ItemData check_preEquipItem02 = TableManager.GetInstance().Get_DBItem(preEquipJersey);
            ItemData check_preEquipItem03 = TableManager.GetInstance().Get_DBItem(preEquipPants);
            ItemData check_preEquipItem04 = TableManager.GetInstance().Get_DBItem(preEquipGlove);
            ItemData check_preEquipItem05 = TableManager.GetInstance().Get_DBItem(preEquipShose);
            ItemData check_preEquipItem06 = TableManager.GetInstance().Get_DBItem(preEquipPads);

            ItemLookOutData lookData01 = TableManager.GetInstance().GetItemLookOutData(preEquipHelmat);
            ItemLookOutData lookData02 = TableManager.GetInstance().GetItemLookOutData(preEquipJersey);
            ItemLookOutData lookData03 = TableManager.GetInstance().GetItemLookOutData(preEquipPants);
            ItemLookOutData lookData04 = TableManager.GetInstance().GetItemLookOutData(preEquipGlove);
            ItemLookOutData lookData05 = TableManager.GetInstance().GetItemLookOutData(preEquipShose);
            ItemLookOutData lookData06 = TableManager.GetInstance().GetItemLookOutData(preEquipPads);

            #region 헬멧 관련
            // Drawn from its look data when found, and from the basic helmet for the play
            // character otherwise.
            if (check_preEquipItem01 != null && lookData01 != null)
            {
                modelPath = lookData01.Get_LookOutModelPath(curCharacter);
                materialPath = lookData01.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            else
            {
                int basicHelmatUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_HELMET, (int)curCharacter);// 기본 개인 헬멧 ID를 얻는다

                modelPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutModelPath(curCharacter);
                materialPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutMaterialPath(curCharacter);

                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion 

            #region 저지 관련
            if (check_preEquipItem02 != null && lookData02 != null)
            {
                modelPath = lookData02.Get_LookOutModelPath(curCharacter);
                materialPath = lookData02.Get_LookOutMaterialPath(curCharacter);

                // modelPath_off is a local that starts empty on each call, so the jersey check
                // needs no reset before it.
                if (lookData02.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData02.Get_LookOutOffModelPath(curCharacter); }
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

                // 특수의상이라면 예외처리, 보호대가 없다면.
                if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
                {
                    // Attached only when neither a pad item nor pad look data exists.
                    Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
                }
            }
            else
            {
                int basicJerseyUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_JERSEY, (int)curCharacter);

                modelPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutModelPath(curCharacter);
                materialPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion 

            #region 바지 관련
            if (check_preEquipItem03 != null && lookData03 != null)
            {
                modelPath = lookData03.Get_LookOutModelPath(curCharacter);
                materialPath = lookData03.Get_LookOutMaterialPath(curCharacter);

                // Cleared so the jersey's off model does not carry over to pants without one.
                modelPath_off = string.Empty;
                if (lookData03.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData03.Get_LookOutOffModelPath(curCharacter); }
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

                // 특수의상이라면 예외처리, 보호대가 없다면.
                if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
                {
                    Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
                }
            }
            else
            {
                int basicPantsUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_PANTS, (int)curCharacter);

                modelPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutModelPath(curCharacter);
                materialPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion 

            #region 글러브 관련
            if (check_preEquipItem04 != null && lookData04 != null)
            {
                modelPath = lookData04.Get_LookOutModelPath(curCharacter);
                materialPath = lookData04.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            else
            {
                int basicGloveUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_GLOVES, (int)curCharacter);

                modelPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutModelPath(curCharacter);
                materialPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion

            #region 신발 관련
            // Uses the resolved ID from the set or the iShopProductShoseIdx field, with the basic
            // piece otherwise.
            if (check_preEquipItem05 != null && lookData05 != null)
            {
                modelPath = lookData05.Get_LookOutModelPath(curCharacter);
                materialPath = lookData05.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            else
            {
                int basicShoseUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_SHOES, (int)curCharacter);

                modelPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutModelPath(curCharacter);
                materialPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion 

            #region 무릎보호대 관련
            // No fallback for pads. The slot is drawn only when item, look data and both paths
            // exist.
            if (check_preEquipItem06 != null && lookData06 != null)
            {
                modelPath = lookData06.Get_LookOutModelPath(curCharacter);
                materialPath = lookData06.Get_LookOutMaterialPath(curCharacter);

                if (modelPath != null && materialPath != null)
                {
                    Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
                }
            }

            #endregion 
            #endregion 
        }
        else if (preEquipItem.Check_TypeIsBike())
        {
            #region 바이크 관련
            // Bike half, chosen when the item passes Check_TypeIsBike. It follows the same
            // cascade: set part, then field, then Get_BasicBikeUID with curDBPack.bodyID.
            int preSetFrame = 0;
            int preSetSusPension = 0;
            int preSetGear = 0;
            int preSetSaddle = 0;
            int preSetFrontTire = 0;
            int preSetRearTire = 0;

            int preEquipFrame = 0;
            int preEquipSusPension = 0;
            int preEquipGear = 0;
            int preEquipSaddle = 0;
            int preEquipFrontTire = 0;
            int preEquipRearTire = 0;

            // A known set overrides all six part fields; any other set ID leaves the fields to
            // decide.
            ItemData preEquipBikeSetItem = TableManager.GetInstance().Get_DBItem(iBikeSetItemIdx);
            if (preEquipBikeSetItem != null)
            {
                if (preEquipBikeSetItem.itemID == 41011101)
                {
                    preSetFrame = 41021101;
                    preSetSusPension = 41031101;
                    preSetGear = 41041101;
                    preSetFrontTire = 41051101;
                    preSetRearTire = 41061101;
                    preSetSaddle = 41071101;
                }

                if (preEquipBikeSetItem.itemID == 41011201)
                {
                    preSetFrame = 41021201;
                    preSetSusPension = 41031201;
                    preSetGear = 41041201;
                    preSetFrontTire = 41051201;
                    preSetRearTire = 41061201;
                    preSetSaddle = 41071201;
                }

                if (preEquipBikeSetItem.itemID == 41011301)
                {
                    preSetFrame = 41021301;
                    preSetSusPension = 41031301;
                    preSetGear = 41041301;
                    preSetFrontTire = 41051301;
                    preSetRearTire = 41061301;
                    preSetSaddle = 41071301;
                }
            }

            // Example: frame field 0 with no set resolves to Get_BasicBikeUID for the frame type
            // and body.
            if (preSetFrame != 0) { preEquipFrame = preSetFrame; }
            else if (iShopProductFrameIdx != 0) { preEquipFrame = iShopProductFrameIdx; }
            else { preEquipFrame = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRAME, curDBPack.bodyID); }

            if (preSetSusPension != 0) { preEquipSusPension = preSetSusPension; }
            else if (iShopProductForkIdx != 0) { preEquipSusPension = iShopProductForkIdx; }
            else { preEquipSusPension = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SUSPENSION, curDBPack.bodyID); }

            if (preSetGear != 0) { preEquipGear = preSetGear; }
            else if (iShopProductCrankIdx != 0) { preEquipGear = iShopProductCrankIdx; }
            else { preEquipGear = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_GEAR, curDBPack.bodyID); }

            if (preSetSaddle != 0) { preEquipSaddle = preSetSaddle; }
            else if (iShopProductSeatIdx != 0) { preEquipSaddle = iShopProductSeatIdx; }
            else { preEquipSaddle = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SADDLE, curDBPack.bodyID); }

            if (preSetFrontTire != 0) { preEquipFrontTire = preSetFrontTire; }
            else if (iShopProductFrontIdx != 0) { preEquipFrontTire = iShopProductFrontIdx; }
            else { preEquipFrontTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE, curDBPack.bodyID); }

            if (preSetRearTire != 0) { preEquipRearTire = preSetRearTire; }
            else if (iShopProductRearIdx != 0) { preEquipRearTire = iShopProductRearIdx; }
            else { preEquipRearTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_REARTIRE, curDBPack.bodyID); }

            ItemData check_PreEquipFrameItem = TableManager.GetInstance().Get_DBItem(preEquipFrame);
            ItemData check_PreEquipForkItem = TableManager.GetInstance().Get_DBItem(preEquipSusPension);
            ItemData check_PreEquipCrankItem = TableManager.GetInstance().Get_DBItem(preEquipGear);
            ItemData check_PreEquipSeatItem = TableManager.GetInstance().Get_DBItem(preEquipSaddle);
            ItemData check_PreEquipFrontItem = TableManager.GetInstance().Get_DBItem(preEquipFrontTire);
            ItemData check_PreEquipRearItem = TableManager.GetInstance().Get_DBItem(preEquipRearTire);

            ItemLookOutData lookFrame = TableManager.GetInstance().GetItemLookOutData(preEquipFrame);
            ItemLookOutData lookFork = TableManager.GetInstance().GetItemLookOutData(preEquipSusPension);
            ItemLookOutData lookCrank = TableManager.GetInstance().GetItemLookOutData(preEquipGear);
            ItemLookOutData lookSeat = TableManager.GetInstance().GetItemLookOutData(preEquipSaddle);
            ItemLookOutData lookFront = TableManager.GetInstance().GetItemLookOutData(preEquipFrontTire);
            ItemLookOutData lookRear = TableManager.GetInstance().GetItemLookOutData(preEquipRearTire);

            // Parts missing an item record or look data are skipped without a further fallback.
            if (check_PreEquipFrameItem != null && lookFrame != null)
            {
                modelPath = lookFrame.Get_LookOutModelPath(curCharacter);
                materialPath = lookFrame.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }

            if (check_PreEquipForkItem != null && lookFork != null)
            {
                modelPath = lookFork.Get_LookOutModelPath(curCharacter);
                materialPath = lookFork.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }

            if (check_PreEquipCrankItem != null && lookCrank != null)
            {
                modelPath = lookCrank.Get_LookOutModelPath(curCharacter);
                materialPath = lookCrank.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }

            if (check_PreEquipSeatItem != null && lookSeat != null)
            {
                modelPath = lookSeat.Get_LookOutModelPath(curCharacter);
                materialPath = lookSeat.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }

            if (check_PreEquipFrontItem != null && lookFront != null)
            {
                modelPath = lookFront.Get_LookOutModelPath(curCharacter);
                materialPath = lookFront.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }

            if (check_PreEquipRearItem != null && lookRear != null)
            {
                modelPath = lookRear.Get_LookOutModelPath(curCharacter);
                materialPath = lookRear.Get_LookOutMaterialPath(curCharacter);
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
            #endregion 
        }

        // The transform is reset even when preEquipItem matched neither category and nothing was
        // attached.
        this.gameObject.transform.position = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        this.gameObject.transform.localRotation = new Quaternion();
    }

    /// <summary>
    /// Attaches the wear resolved from the slot fields, using the same steps as the wear half of
    /// PreEquipShopProduct. It does not clear meshes first, so parts are added to whatever is
    /// already attached. It ends with the transform reset.
    /// </summary>
    private void Progress_PreEquipWear()
    {
        // The play character selects the paths and basic pieces, as in the rebuild methods.
        KEY_CHARACTER_LIST curCharacter = ItemDB.userData.Get_PlayCharacterEnum();

        string modelPath = string.Empty;
        string materialPath = string.Empty;
        string modelPath_off = string.Empty;

        int preEquipHelmat = 0;
        int preEquipJersey = 0;
        int preEquipPants = 0;
        int preEquipGlove = 0;
        int preEquipPads = 0;
        int preEquipShose = 0;

        int preSetHelmat = 0;
        int preSetJersey = 0;
        int preSetPants = 0;
        int preSetGlove = 0;
        int preSetShose = 0;
        int preSetPads = 0;

        #region 미리 코스튬 아이템 확인하기
        // Same set lookup and piece table as PreEquipShopProduct.
        ItemData check_preEquipWearSetItem = TableManager.GetInstance().Get_DBItem(iCostumeItemIdx);
        if (check_preEquipWearSetItem != null)
        {
            if (check_preEquipWearSetItem.itemID == 42010001)
            {
                preSetHelmat = 42021101;
                preSetJersey = 42031101;
                preSetPants = 42041101;
                preSetGlove = 42061101;
                preSetShose = 42051101;
            }
            else if (check_preEquipWearSetItem.itemID == 42010002)
            {
                preSetHelmat = 42021201;
                preSetJersey = 42031201;
                preSetPants = 42041201;
                preSetGlove = 42061201;
                preSetShose = 42051201;
            }
            else if (check_preEquipWearSetItem.itemID == 42010003)
            {
                preSetHelmat = 42021301;
                preSetJersey = 42031301;
                preSetPants = 42041301;
                preSetGlove = 42061301;
                preSetShose = 42051301;
            }
            else if (check_preEquipWearSetItem.itemID == 42010004)
            {
                preSetHelmat = 42021401;
                preSetJersey = 42031401;
                preSetPants = 42041401;
                preSetGlove = 42061401;
                preSetShose = 42051401;
            }
            else if (check_preEquipWearSetItem.itemID == 42010005)
            {
                preSetHelmat = 42021501;
                preSetJersey = 42031501;
                preSetPants = 42041501;
                preSetGlove = 42061501;
                preSetShose = 42051501;
            }
            else if (check_preEquipWearSetItem.itemID == 42010099)
            {
                preSetHelmat = 42029901;
                preSetJersey = 42039901;
                preSetPants = 42049901;
                preSetGlove = 42069901;
                preSetShose = 42059901;
                preSetPads = 42079901;
            }
        }
        #endregion 미리 코스튬 아이템 확인하기

        #region 전체 아이템 정리하기
        // Set piece, then field, otherwise 0 for each wear slot.
        if (preSetHelmat != 0) { preEquipHelmat = preSetHelmat; }
        else if (iShopProductHelmatIdx != 0) { preEquipHelmat = iShopProductHelmatIdx; }

        if (preSetJersey != 0) { preEquipJersey = preSetJersey; }
        else if (iShopProductJerseyIdx != 0) { preEquipJersey = iShopProductJerseyIdx; }

        if (preSetPants != 0) { preEquipPants = preSetPants; }
        else if (iShopProductPantsIdx != 0) { preEquipPants = iShopProductPantsIdx; }

        if (preSetGlove != 0) { preEquipGlove = preSetGlove; }
        else if (iShopProductGloveID != 0) { preEquipGlove = iShopProductGloveID; }

        if (preSetShose != 0) { preEquipShose = preSetShose; }
        else if (iShopProductShoseIdx != 0) { preEquipShose = iShopProductShoseIdx; }

        // Pads come only from set 42010099 when a set item exists, and from the pad field only
        // when the set lookup is null.
        if (check_preEquipWearSetItem != null)
        {
            if (check_preEquipWearSetItem.itemID == 42010099) { preEquipPads = preSetPads; }
        }
        else if (check_preEquipWearSetItem == null && iShopProductSafePadIdx != 0) { preEquipPads = iShopProductSafePadIdx; }
        #endregion

        #region 선택된 아이템을 합성하기.
        ItemData check_preEquipItem01 = TableManager.GetInstance().Get_DBItem(preEquipHelmat);
        ItemData check_preEquipItem02 = TableManager.GetInstance().Get_DBItem(preEquipJersey);
        ItemData check_preEquipItem03 = TableManager.GetInstance().Get_DBItem(preEquipPants);
        ItemData check_preEquipItem04 = TableManager.GetInstance().Get_DBItem(preEquipGlove);
        ItemData check_preEquipItem05 = TableManager.GetInstance().Get_DBItem(preEquipShose);
        ItemData check_preEquipItem06 = TableManager.GetInstance().Get_DBItem(preEquipPads);

        ItemLookOutData lookData01 = TableManager.GetInstance().GetItemLookOutData(preEquipHelmat);
        ItemLookOutData lookData02 = TableManager.GetInstance().GetItemLookOutData(preEquipJersey);
        ItemLookOutData lookData03 = TableManager.GetInstance().GetItemLookOutData(preEquipPants);
        ItemLookOutData lookData04 = TableManager.GetInstance().GetItemLookOutData(preEquipGlove);
        ItemLookOutData lookData05 = TableManager.GetInstance().GetItemLookOutData(preEquipShose);
        ItemLookOutData lookData06 = TableManager.GetInstance().GetItemLookOutData(preEquipPads);

        #region 헬멧 관련
        // Own look data when both lookups succeed, otherwise the basic helmet for the play
        // character.
        if (check_preEquipItem01 != null && lookData01 != null)
        {
            modelPath = lookData01.Get_LookOutModelPath(curCharacter);
            materialPath = lookData01.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            int basicHelmatUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_HELMET, (int)curCharacter);// 기본 개인 헬멧 ID를 얻는다

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicHelmatUID).Get_LookOutMaterialPath(curCharacter);

            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 저지 관련
        if (check_preEquipItem02 != null && lookData02 != null)
        {
            modelPath = lookData02.Get_LookOutModelPath(curCharacter);
            materialPath = lookData02.Get_LookOutMaterialPath(curCharacter);

            // Off model presence is tested on steveLookOutOffModlePath, and the path is taken for
            // curCharacter.
            if (lookData02.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData02.Get_LookOutOffModelPath(curCharacter); }
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

            // 특수의상이라면 예외처리, 보호대가 없다면.
            if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
            {
                // Added only when no pad item or pad look data was found.
                Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
            }
        }
        else
        {
            int basicJerseyUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_JERSEY, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicJerseyUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 바지 관련
        if (check_preEquipItem03 != null && lookData03 != null)
        {
            modelPath = lookData03.Get_LookOutModelPath(curCharacter);
            materialPath = lookData03.Get_LookOutMaterialPath(curCharacter);

            // Reset so the jersey's off model is not repeated for pants.
            modelPath_off = string.Empty;
            if (lookData03.steveLookOutOffModlePath != string.Empty) { modelPath_off = lookData03.Get_LookOutOffModelPath(curCharacter); }
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);

            // 특수의상이라면 예외처리, 보호대가 없다면.
            if (modelPath_off != string.Empty && check_preEquipItem06 == null && lookData06 == null)
            {
                Progress_AddEquipmentPartsByItemData(modelPath_off, materialPath);
            }
        }
        else
        {
            int basicPantsUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_PANTS, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicPantsUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 글러브 관련
        // Gloves resolved from the set or the glove field, with the basic piece otherwise.
        if (check_preEquipItem04 != null && lookData04 != null)
        {
            modelPath = lookData04.Get_LookOutModelPath(curCharacter);
            materialPath = lookData04.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            int basicGloveUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_GLOVES, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicGloveUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion

        #region 신발 관련
        // The iShopProductShoseIdx slot falls back to the basic piece like the other four slots.
        if (check_preEquipItem05 != null && lookData05 != null)
        {
            modelPath = lookData05.Get_LookOutModelPath(curCharacter);
            materialPath = lookData05.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        else
        {
            int basicShoseUID = ExtensionMethod.Get_BasicWearUID(ITEM_TYPE.EQUIP_WEAR_SHOES, (int)curCharacter);

            modelPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutModelPath(curCharacter);
            materialPath = TableManager.GetInstance().GetItemLookOutData(basicShoseUID).Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }
        #endregion 

        #region 무릎보호대 관련
        if (check_preEquipItem06 != null && lookData06 != null)
        {
            modelPath = lookData06.Get_LookOutModelPath(curCharacter);
            materialPath = lookData06.Get_LookOutMaterialPath(curCharacter);

            // Pads attach only with non-null paths, and there is no basic fallback.
            if (modelPath != null && materialPath != null)
            {
                Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
            }
        }

        #endregion 
        #endregion 

        // Same transform reset as the other display methods.
        this.gameObject.transform.position = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        this.gameObject.transform.localRotation = new Quaternion();
    }

    /// <summary>
    /// Attaches the bike parts resolved from the slot fields, using the same steps as the bike half
    /// of PreEquipShopProduct. It adds to the current meshes without clearing them, then resets the
    /// transform.
    /// </summary>
    private void Progress_PreEquipBike()
    {
        KEY_CHARACTER_LIST curCharacter = ItemDB.userData.Get_PlayCharacterEnum();

        string modelPath = string.Empty;
        string materialPath = string.Empty;

        #region 바이크 관련
        int preSetFrame = 0;
        int preSetSusPension = 0;
        int preSetGear = 0;
        int preSetSaddle = 0;
        int preSetFrontTire = 0;
        int preSetRearTire = 0;

        int preEquipFrame = 0;
        int preEquipSusPension = 0;
        int preEquipGear = 0;
        int preEquipSaddle = 0;
        int preEquipFrontTire = 0;
        int preEquipRearTire = 0;

        // A known bike set supplies all six parts; any other set ID or a null lookup leaves the
        // fields to decide.
        ItemData preEquipBikeSetItem = TableManager.GetInstance().Get_DBItem(iBikeSetItemIdx);
        if (preEquipBikeSetItem != null)
        {
            if (preEquipBikeSetItem.itemID == 41011101)
            {
                preSetFrame = 41021101;
                preSetSusPension = 41031101;
                preSetGear = 41041101;
                preSetFrontTire = 41051101;
                preSetRearTire = 41061101;
                preSetSaddle = 41071101;
            }

            if (preEquipBikeSetItem.itemID == 41011201)
            {
                preSetFrame = 41021201;
                preSetSusPension = 41031201;
                preSetGear = 41041201;
                preSetFrontTire = 41051201;
                preSetRearTire = 41061201;
                preSetSaddle = 41071201;
            }

            if (preEquipBikeSetItem.itemID == 41011301)
            {
                preSetFrame = 41021301;
                preSetSusPension = 41031301;
                preSetGear = 41041301;
                preSetFrontTire = 41051301;
                preSetRearTire = 41061301;
                preSetSaddle = 41071301;
            }
        }

        // Set part, then field, then Get_BasicBikeUID with the bodyID of the DB cached in Awake,
        // so Awake must have run before this.
        if (preSetFrame != 0) { preEquipFrame = preSetFrame; }
        else if (iShopProductFrameIdx != 0) { preEquipFrame = iShopProductFrameIdx; }
        else { preEquipFrame = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRAME, curDBPack.bodyID); }

        if (preSetSusPension != 0) { preEquipSusPension = preSetSusPension; }
        else if (iShopProductForkIdx != 0) { preEquipSusPension = iShopProductForkIdx; }
        else { preEquipSusPension = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SUSPENSION, curDBPack.bodyID); }

        if (preSetGear != 0) { preEquipGear = preSetGear; }
        else if (iShopProductCrankIdx != 0) { preEquipGear = iShopProductCrankIdx; }
        else { preEquipGear = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_GEAR, curDBPack.bodyID); }

        if (preSetSaddle != 0) { preEquipSaddle = preSetSaddle; }
        else if (iShopProductSeatIdx != 0) { preEquipSaddle = iShopProductSeatIdx; }
        else { preEquipSaddle = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_SADDLE, curDBPack.bodyID); }

        if (preSetFrontTire != 0) { preEquipFrontTire = preSetFrontTire; }
        else if (iShopProductFrontIdx != 0) { preEquipFrontTire = iShopProductFrontIdx; }
        else { preEquipFrontTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_FRONTTIRE, curDBPack.bodyID); }

        if (preSetRearTire != 0) { preEquipRearTire = preSetRearTire; }
        else if (iShopProductRearIdx != 0) { preEquipRearTire = iShopProductRearIdx; }
        else { preEquipRearTire = ExtensionMethod.Get_BasicBikeUID(ITEM_TYPE.EQUIP_BIKE_REARTIRE, curDBPack.bodyID); }

        ItemData check_PreEquipFrameItem = TableManager.GetInstance().Get_DBItem(preEquipFrame);
        ItemData check_PreEquipForkItem = TableManager.GetInstance().Get_DBItem(preEquipSusPension);
        ItemData check_PreEquipCrankItem = TableManager.GetInstance().Get_DBItem(preEquipGear);
        ItemData check_PreEquipSeatItem = TableManager.GetInstance().Get_DBItem(preEquipSaddle);
        ItemData check_PreEquipFrontItem = TableManager.GetInstance().Get_DBItem(preEquipFrontTire);
        ItemData check_PreEquipRearItem = TableManager.GetInstance().Get_DBItem(preEquipRearTire);

        ItemLookOutData lookFrame = TableManager.GetInstance().GetItemLookOutData(preEquipFrame);
        ItemLookOutData lookFork = TableManager.GetInstance().GetItemLookOutData(preEquipSusPension);
        ItemLookOutData lookCrank = TableManager.GetInstance().GetItemLookOutData(preEquipGear);
        ItemLookOutData lookSeat = TableManager.GetInstance().GetItemLookOutData(preEquipSaddle);
        ItemLookOutData lookFront = TableManager.GetInstance().GetItemLookOutData(preEquipFrontTire);
        ItemLookOutData lookRear = TableManager.GetInstance().GetItemLookOutData(preEquipRearTire);

        // A part is drawn only when item and look data both exist, otherwise it is skipped.
        if (check_PreEquipFrameItem != null && lookFrame != null)
        {
            modelPath = lookFrame.Get_LookOutModelPath(curCharacter);
            materialPath = lookFrame.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipForkItem != null && lookFork != null)
        {
            modelPath = lookFork.Get_LookOutModelPath(curCharacter);
            materialPath = lookFork.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipCrankItem != null && lookCrank != null)
        {
            modelPath = lookCrank.Get_LookOutModelPath(curCharacter);
            materialPath = lookCrank.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipSeatItem != null && lookSeat != null)
        {
            modelPath = lookSeat.Get_LookOutModelPath(curCharacter);
            materialPath = lookSeat.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipFrontItem != null && lookFront != null)
        {
            modelPath = lookFront.Get_LookOutModelPath(curCharacter);
            materialPath = lookFront.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        if (check_PreEquipRearItem != null && lookRear != null)
        {
            modelPath = lookRear.Get_LookOutModelPath(curCharacter);
            materialPath = lookRear.Get_LookOutMaterialPath(curCharacter);
            Progress_AddEquipmentPartsByItemData(modelPath, materialPath);
        }

        #endregion 

        // Transform reset after the bike parts are attached.
        this.gameObject.transform.position = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
        this.gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        this.gameObject.transform.localRotation = new Quaternion();
    }

    /// <summary>
    /// Zeroes the twelve per-slot fields but leaves iCostumeItemIdx and iBikeSetItemIdx unchanged.
    /// A previewed set therefore still supplies its pieces to the next rebuild. ReleaseAllWearItem
    /// and ReleaseAllBikeItem also clear the set indexes.
    /// </summary>
    public void Progress_ClearItemData()
    {
        // Gloves are cleared through the property, which zeroes iShopProductGloveIdx.
        iShopProductHelmatIdx = 0;
        iShopProductJerseyIdx = 0;
        iShopProductPantsIdx = 0;
        iShopProductGloveID = 0;
        iShopProductSafePadIdx = 0;
        iShopProductShoseIdx = 0;

        // Once cleared, and with no set active, bike parts resolve to their basic IDs in the
        // rebuild.
        iShopProductFrameIdx = 0;
        iShopProductForkIdx = 0;
        iShopProductCrankIdx = 0;
        iShopProductRearIdx = 0;
        iShopProductFrontIdx = 0;
        iShopProductSeatIdx = 0;
    }
}
