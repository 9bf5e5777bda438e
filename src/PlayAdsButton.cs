/*
 * Adds itself to the central PlayAdsButtonList on Start. When tapped, it passes itself to the ads
 * controller's ShowRewardOpenCharacter.
 */
using UnityEngine;

public class PlayAdsButton : BaneungMulchae
{
    public int cNum;
    public Juingong character;
    // Use this for initialization
    public void Start()
    {
        JungangJojulja._Instance.PlayAdsButtonList.Add(this);
    }

    public override void ActionDown(Vector3 mousePosition)
    {
        base.ActionDown(mousePosition);
        
        Singleton<UnityAdsController>.Instance.ShowRewardOpenCharacter(this);
    }
}
