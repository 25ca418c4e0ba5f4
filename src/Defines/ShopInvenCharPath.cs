namespace Defines
{
    /// <summary>
    /// Resources paths of the inventory rider prefabs (a ShopInvenChar model), one per character.
    /// </summary>
    public class ShopInvenCharPath
    {
        public const string SteveInvenChar = "Prefabs/Inventory/st_Inven_Steve";
        public const string DevitoInvenChar = "Prefabs/Inventory/de_Inven_Devito";
        public const string MarieInvenChar = "Prefabs/Inventory/ma_Inven_Marie";

        /// <summary>
        /// Any body other than Devito or Marie gets Steve's model.
        /// </summary>
        public static string Get_CharacterPath(CharacterDB characterDB)
        {
            switch ((KEY_CHARACTER_LIST)characterDB.bodyID)
            {
                case KEY_CHARACTER_LIST.KEY_CHARACTER_DEVITO:
                    return DevitoInvenChar;
                case KEY_CHARACTER_LIST.KEY_CHARACTER_MARIE:
                    return MarieInvenChar;
                default:
                    return SteveInvenChar;
            }
        }
    }
}
