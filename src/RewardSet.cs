/*
 * Shows one reward entry as a sprite and an amount label. The entry is hidden when either value
 * equals an empty string, but the values are still assigned. A null value is not equal to
 * string.Empty, so null leaves the entry visible.
 */
using UnityEngine;

public class RewardSet : MonoBehaviour
{
    [SerializeField]
    private UISprite rewardSprite = null;
    [SerializeField]
    private UILabel rewardLabel = null;
    
    public void Progress_InitRewards( string spriteName, string amount )
    {
        gameObject.SetActive( ! ( spriteName == string.Empty || amount == string.Empty ) );        

        rewardSprite.spriteName = spriteName;
        rewardSprite.MakePixelPerfect();
        rewardLabel.text = amount;
        
        if( spriteName == "adhesive" )
        {
            rewardSprite.spriteName = "adhesive";
            rewardSprite.MakePixelPerfect();
        }
    }
}
