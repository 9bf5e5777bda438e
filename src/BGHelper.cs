/*
 * Holds the prefabs and materials that the scripts instantiate or assign. Data only.
 */
using UnityEngine;

public class BGHelper : Singleton<BGHelper>
{
    public GameObject CharacterAdsButton;
    public GameObject WaterSplash;
    public GameObject DragingWaterSplashPtc;
    public GameObject Key;
    public Material waterSpriteMat;
    public Material defaultMat;
}
