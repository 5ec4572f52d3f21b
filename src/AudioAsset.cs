/*
 * Maps each BackgroundMusicType to a clip and each SoundEffectType to clip-and-volume data. The
 * Odin SerializedScriptableObject base lets these dictionaries serialize.
 */
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

[System.Serializable]
[CreateAssetMenu(fileName = "AudioAsset", menuName = "Asset/Audio Asset", order = 1)]
public class AudioAsset : SerializedScriptableObject
{
    [SerializeField]
    public Dictionary<AudioController.BackgroundMusicType, AudioClip> BackgroundMusicDictionary;

    [SerializeField]
    public Dictionary<AudioController.SoundEffectType, SoundEffectData> SoundEffectDictionary;
}
