/*
 * Serializable record of one promoted game's sprite and its Android and iOS URLs.
 */
using UnityEngine;

[System.Serializable]
public class CrossPromotionGameData
{
    public Sprite Sprite;

    public string AndroidURL;
    public string IOSURL;
}
