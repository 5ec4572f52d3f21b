/*
 * Moves the object away from its world position captured in Awake and back again, using two
 * DOTween move tweens started together. The second tween is delayed so it begins when the first
 * ends. A coroutine first waits _startDelay, then runs one out-and-back cycle or keeps looping
 * while _repeat holds. StartAnimation uses _animating as a guard so that only one coroutine runs
 * at a time. StopAnimation, OnDisable and the coroutine's own end clear that guard.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using Sirenix.OdinInspector;

[DisallowMultipleComponent]
[RequireComponent(typeof(Transform))]
public class TransformPositionAnimator : MonoBehaviour
{
    /// <summary>
    /// Filled from base.transform in Awake; `new` hides the inherited property so the cached
    /// reference is used everywhere below.
    /// </summary>
    private new Transform transform;

    public enum PositionType
    {
        FromCurrentPosition,
        ToAnimationPosition,
    }

    [SerializeField]
    private PositionType _positionType;
    /// <summary>
    /// Captured once in Awake, so every cycle returns to this point even if something else moved
    /// the object afterwards.
    /// </summary>
    private Vector3 _sourcePosition;
    [SerializeField]
    private Vector2 _animationPosition;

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
        _sourcePosition = transform.position;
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
        // Still null if StartAnimation was never called, so stopping before any start is a no-op.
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

        // With _repeat off, exactly one out-and-back cycle plays, and the while loop below is
        // skipped unless _repeat is switched on during the wait.
        if (!_repeat)
        {
            if (_positionType == PositionType.FromCurrentPosition)
            {
                // Example: source (2, 3, 0) with offset (1, -1) gives a target of (3, 2, 0); z is
                // never offset.
                var newPosition = _sourcePosition;
                newPosition.x += _animationPosition.x;
                newPosition.y += _animationPosition.y;

                transform.DOMove(newPosition, _duration).SetEase(_ease);
                // Both tweens start now; SetDelay(_duration) holds the return tween until the
                // outward one has finished.
                transform.DOMove(_sourcePosition, _duration).SetEase(_ease).SetDelay(_duration);
            }
            else if (_positionType == PositionType.ToAnimationPosition)
            {
                // Here the vector is used as an absolute world position, not an offset; z stays at its
                // Awake value.
                transform.DOMove(new Vector3(_animationPosition.x, _animationPosition.y, _sourcePosition.z), _duration).SetEase(_ease);
                transform.DOMove(_sourcePosition, _duration).SetEase(_ease).SetDelay(_duration);
            }

            // Covers both tweens plus the pause; with the defaults this is 0.2 * 2 + 1 = 1.4 s
            // before the coroutine goes on.
            yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
        }

        // Turning _repeat off ends the loop only after the current cycle's wait.
        while (_repeat)
        {
            if (_positionType == PositionType.FromCurrentPosition)
            {
                var newPosition = _sourcePosition;
                newPosition.x += _animationPosition.x;
                newPosition.y += _animationPosition.y;

                transform.DOMove(newPosition, _duration).SetEase(_ease);
                transform.DOMove(_sourcePosition, _duration).SetEase(_ease).SetDelay(_duration);
            }
            else if (_positionType == PositionType.ToAnimationPosition)
            {
                transform.DOMove(new Vector3(_animationPosition.x, _animationPosition.y, _sourcePosition.z), _duration).SetEase(_ease);
                transform.DOMove(_sourcePosition, _duration).SetEase(_ease).SetDelay(_duration);
            }

            yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
        }

        // Reached only when _repeat is false; clearing _animating lets a later StartAnimation run
        // again.
        StopAnimation();
    }
}
