/*
 * Swaps an Image between _animationSprite and its sprite from Awake on a timed cycle. The cycle
 * runs once or repeats while _repeat holds, using the same start, stop and _animating guard as the
 * other animators. The swaps happen in OnComplete callbacks of DOTween color tweens toward white.
 * The sprite changes to _animationSprite after _duration and back after 2 * _duration.
 */
using System.Collections;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class UIImageSpriteAnimator : MonoBehaviour
{
	private Image _image;
	
	/// <summary>
	/// Captured in Awake; SourceSprite puts it back at the end of each cycle.
	/// </summary>
	private Sprite _sourceSprite;
	[SerializeField]
	private Sprite _animationSprite;

	[SerializeField]
	private bool _animateOnStart;
	private bool _animating;
	private Coroutine _animationCoroutine;
	
	[SerializeField]
	private Ease _ease = Ease.OutCubic; // See https://easings.net/en#easeOutCubic
	
	[Range(0.5f, 20.0f)]
	[SerializeField]
	private float _startDelay = 0.5f;
	[SerializeField]
	private float _duration = 0.2f;
	[SerializeField]
	private float _nextAnimationDelay = 1;
	[SerializeField]
	private bool _repeat = true;

	void Awake()
	{
		_image = GetComponent<Image>();	
		_sourceSprite = _image.sprite;
	}
	void Start ()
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

	/// <summary>
	/// Lets callers end looping; the coroutine finishes its current wait, then calls StopAnimation.
	/// </summary>
	public void StopRepeating()
	{
		_repeat = false;
	}

	void AnimationSprite()
	{
		_image.sprite = _animationSprite;
	}

	void SourceSprite()
	{
		_image.sprite = _sourceSprite;
	}
	
	IEnumerator Animation()
	{
		yield return new WaitForSeconds(_startDelay);

		if (!_repeat)
		{
			// The tween drives the color to white and serves as a timer, so any other tint on the
			// Image is replaced by white.
			_image.DOColor(Color.white, _duration).SetEase(_ease).OnComplete(AnimationSprite);
			// Delayed by _duration, so the original sprite comes back _duration after the swap:
			// with 0.2 s, the swap is at 0.2 s and the restore at 0.4 s.
			_image.DOColor(Color.white, _duration).SetEase(_ease).OnComplete(SourceSprite).SetDelay(_duration);
			
			yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
		}
		
		while (_repeat)
		{
			_image.DOColor(Color.white, _duration).SetEase(_ease).OnComplete(AnimationSprite);
			_image.DOColor(Color.white, _duration).SetEase(_ease).OnComplete(SourceSprite).SetDelay(_duration);
			
			// Cycle length is 2 * _duration + _nextAnimationDelay before the next swap.
			yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
		}
		
		StopAnimation();
	}
}
