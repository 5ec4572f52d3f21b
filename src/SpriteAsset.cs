/*
 * Creatable asset that holds the EnemySprite reference, editable in the Inspector.
 */
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
[CreateAssetMenu(fileName = "SpriteAsset", menuName = "Asset/Sprite Asset", order = 1)]
public class SpriteAsset : SerializedScriptableObject
{
    public Sprite EnemySprite;
}
