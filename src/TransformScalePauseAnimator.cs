/*
 * In Start, builds one DOTween sequence that scales the object up to _animationScale and back to
 * its Awake scale, looping forever. Because the sequence uses unscaled time, it keeps running
 * while Time.timeScale is 0.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent]
public class TransformScalePauseAnimator : MonoBehaviour
{
    private new Transform transform;
    
    private Vector3 _sourceScale;
    [DisableInPlayMode]
    [SerializeField]
    private Vector2 _animationScale = new Vector2(1.2f, 1.2f);

    [DisableInPlayMode]
    [SerializeField]
    private Ease _ease = Ease.Linear;

    [DisableInPlayMode]
    [SerializeField]
    private float _duration = 0.5f;

    
    private void Awake()
    {
        transform = base.transform;
        _sourceScale = transform.localScale;
    }

    void Start()
    {
        Sequence mySequence = DOTween.Sequence();
        // SetEase and SetUpdate are chained on the Sequence that Append returns, so they set the
        // ease and update mode of the whole sequence.
        mySequence.Append(transform.DOScale(new Vector3(_animationScale.x, _animationScale.y, _sourceScale.z), _duration)).SetEase(_ease).SetUpdate(true);
        mySequence.Append(transform.DOScale(_sourceScale, _duration)).SetEase(_ease).SetUpdate(true);
        // A loop count of -1 makes the sequence repeat indefinitely.
        mySequence.SetLoops(-1);
    }


}
