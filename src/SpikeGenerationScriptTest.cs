/*
 * Editor tool that places rotated copies of a prefab in a full ring under this object, and can
 * delete all of its children.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent]
public class SpikeGenerationScriptTest : MonoBehaviour
{
    #region VARIABLES

    [SerializeField] private GameObject _toInstantiate;

    [SerializeField]
    [Range(.1f,180f)]
    private float angleOffsets=7.5f;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {        
    }

    #endregion

    #region METHODS

    [Button("Instantiate")]
    public void Generate()
    {
        //Loop to add
        float angle = 0;
        // Example: an offset of 7.5 makes copies at 0°, 7.5° and so on up to 352.5°, which is 48
        // copies.
        while (angle < 360)
        {
            GameObject spawned = Instantiate(_toInstantiate, transform);
            spawned.transform.rotation = Quaternion.Euler(0, 0, angle);
            angle+=angleOffsets;
        }
    }
    
    [Button("Kill all children")]
    public void KillChildren()
    {
        // The decrement and increment cancel out, so i stays at 0 and each pass destroys the first
        // child until childCount reaches zero.
        for (int i=0; i<transform.childCount;i--,i++)
        {
            // DestroyImmediate removes the child at once, so childCount drops straight away, and
            // it also works outside play mode.
            DestroyImmediate(transform.GetChild(i).gameObject);
        }
    }
    #endregion
}
