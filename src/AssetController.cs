/*
 * Keeps one AssetController alive across scene loads and exposes its audio and sprite assets
 * through the static Instance. Any later duplicate destroys its own GameObject.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class AssetController : MonoBehaviour
{
    public static AssetController Instance;

    public AudioAsset AudioAsset;
    public SpriteAsset SpriteAsset;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {

    }
}
