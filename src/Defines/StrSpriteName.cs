/*
 * Maps item types and price types to the sprite names used for UI icons. Both overloads share one
 * name, so the enum type of the argument decides which table is used.
 */
using UnityEngine;

namespace Defines
{
    public class StrSpriteName
    {
		public static string Get_SpriteNamToType(ITEM_TYPE type)
		{
			switch(type)
			{
				case ITEM_TYPE.STAT_MAXBOOSTER: return "handling icon";
				case ITEM_TYPE.STAT_BOOSTER_CHARGE: return "booster";
				case ITEM_TYPE.STAT_RUNSPEED: return "durability icon";
				case ITEM_TYPE.STAT_JUMP: return "jump icon";
				case ITEM_TYPE.STAT_TOPSPEED: return "speed icon";
				case ITEM_TYPE.STAT_ZERO_TO_HUNDRED: return "o to100 icon";
				case ITEM_TYPE.RESOURCE_GOLD: return "gold"; 
				case ITEM_TYPE.RESOURCE_CASH: return "gem";
				case ITEM_TYPE.RESOURCE_ACTION_POINT: return "action";
				case ITEM_TYPE.RESOURCE_EXP: return "exp_text";
				default:
					// Any type not listed here returns an empty string, which callers such as
					// TaskInfoPopup then assign as the sprite name.
					return string.Empty;
			}
		}

		public static string Get_SpriteNamToType(PRICE_TYPE type)
		{
			switch(type)
			{
				case PRICE_TYPE.CASH: return "gem";
				case PRICE_TYPE.GOLD: return "gold";
				default:
					return string.Empty;
			}
		}
    }
}
