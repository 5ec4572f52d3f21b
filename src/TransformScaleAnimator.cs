/*
 * Pulses the object's local scale to a target and back with two DOTween scale tweens on a
 * coroutine. The coroutine waits a start delay, then plays one cycle or loops while _repeat holds.
 * The _animating flag stops overlapping coroutines, and StopAnimation, OnDisable and the end of
 * the coroutine reset it.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Sirenix.OdinInspector;

[DisallowMultipleComponent]
[RequireComponent(typeof(Transform))]
public class TransformScaleAnimator : MonoBehaviour
{
    private new Transform transform;
    
    /// <summary>
    /// Local scale captured in Awake; every cycle returns to it, and its z is kept as the target's
    /// z.
    /// </summary>
    private Vector3 _sourceScale;
    [SerializeField]
    private Vector2 _animationScale = new Vector2(1, 1);

    [SerializeField]
    private bool _animateOnStart;
    private bool _animating;
    private Coroutine _animationCoroutine;

    [SerializeField]
    private Ease _ease = Ease.OutSine; // See https://easings.net/en#easeOutSine

    [Range(0.5f, 20.0f)]
    [SerializeField]
    private float _startDelay = 0.5f;
    [SerializeField]
    private float _duration = 0.2f;
    [SerializeField]
    private float _nextAnimationDelay = 1;
    [SerializeField]
    private bool _repeat = true;

    private void Awake()
    {
        transform = base.transform;
        _sourceScale = transform.localScale;
    }
    void Start()
    {
        if (_animateOnStart)
        {
            StartAnimation();
        }
    }
    void OnDisable()
    {
        // Deactivating the object kills the coroutine, so a later StartAnimation must not be blocked.
        _animating = false;
    }


    [Button("Start Animation", ButtonSizes.Small)]
    [DisableInEditorMode]
    public void StartAnimation()
    {
        if (_animating)
        {
            return;
        }

        _animationCoroutine = StartCoroutine(Animation());
        _animating = true;
    }
    [Button("Stop Animation", ButtonSizes.Small)]
    [DisableInEditorMode]
    public void StopAnimation()
    {
        if (_animationCoroutine == null)
        {
            return;
        }

        StopCoroutine(_animationCoroutine);
        _animating = false;
    }

    IEnumerator Animation()
    {
        yield return new WaitForSeconds(_startDelay);

        if (!_repeat)
        {
            // The outward tween runs at once, and the return tween is held back by _duration so
            // the two play in sequence.
            transform.DOScale(new Vector3(_animationScale.x, _animationScale.y, _sourceScale.z), _duration).SetEase(_ease);
            transform.DOScale(_sourceScale, _duration).SetEase(_ease).SetDelay(_duration);

            // Waits out both tweens plus the pause, e.g. 0.2 * 2 + 1 = 1.4 s with the defaults.
            yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
        }
        
        while (_repeat)
        {
            transform.DOScale(new Vector3(_animationScale.x, _animationScale.y, _sourceScale.z), _duration).SetEase(_ease);
            transform.DOScale(_sourceScale, _duration).SetEase(_ease).SetDelay(_duration);

            yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
        }

        // Runs once _repeat is false, clearing _animating so the animation can be started again.
        StopAnimation();
    }
}
