/*
 * Spins the object with a DOTween rotation that starts in Start.
 */
using DG.Tweening;
using UnityEngine;

[DisallowMultipleComponent]
public class TransformRotationAnimation : MonoBehaviour
{
    #region VARIABLES

    [SerializeField] private Vector3 _endRotation = new Vector3(0,0,360f);
    [SerializeField] private float _duration = 2f;
    [SerializeField] private bool _loop=true;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        
    }

    private void Start()
    {
        // FastBeyond360 lets a 360° target make a full turn, a loop count of -1 repeats forever,
        // and linear easing keeps the speed even at each restart.
        transform.DORotate(_endRotation,_duration,RotateMode.FastBeyond360).SetLoops(_loop ? -1 : 1).SetEase(Ease.Linear);
    }

    private void Update()
    {
        
    }

    #endregion
}
