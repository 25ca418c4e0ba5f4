/*
 * Holds a lazily created single instance and a static helper that turns a player number into a
 * name suffix.
 */
namespace Defines
{
    public class PublicFunc
    {
        private static PublicFunc instance;

        private PublicFunc()
        {
        }

        public static PublicFunc getInstance
        {
            get
            {
                // The instance is created on the first read of getInstance and reused for every
                // read after that.
                if (instance == null)
                {
                    instance = new PublicFunc();
                }
                return instance;
            }
        }

        public static string GetPlayerSuffix(PlayerNum playerNum)
        {
            switch (playerNum)
            {
                case PlayerNum.Player_Num2:
                    return "_P2";
                case PlayerNum.Player_Num3:
                    return "_P3";
                case PlayerNum.Player_Num4:
                    return "_P4";
                // Player 1 and any unlisted value get an empty suffix, so their names stay
                // unchanged, while player 3 gets "_P3".
                default:
                    return string.Empty;
            }
        }
    }
}
