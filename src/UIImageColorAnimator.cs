/*
 * Tints an Image to _animationColor and back to its color from Awake, using two DOTween color
 * tweens, after a start delay. It plays one cycle or loops while _repeat holds. The _animating
 * flag stops a second coroutine, and StopRepeating lets code end the loop without cutting off the
 * current cycle.
 */
using System.Collections;
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(RectTransform))]
[RequireComponent(typeof(Image))]
public class UIImageColorAnimator : MonoBehaviour
{
	private Image _image;
	
	/// <summary>
	/// Read in Awake; every cycle fades back to this color.
	/// </summary>
	private Color _sourceColor;
	[SerializeField]
	private Color _animationColor = ColorExtension.Red;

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
		_sourceColor = _image.color;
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
	/// The loop finishes its current wait and exits, after which the coroutine calls StopAnimation
	/// itself.
	/// </summary>
	public void StopRepeating()
	{
		_repeat = false;
	}
	
	IEnumerator Animation()
	{
		yield return new WaitForSeconds(_startDelay);

		if (!_repeat)
		{
			// The forward tween starts now, and the return tween waits _duration so it begins as
			// the forward one ends.
			_image.DOColor(_animationColor, _duration).SetEase(_ease);
			_image.DOColor(_sourceColor, _duration).SetEase(_ease).SetDelay(_duration);
			
			// Cycle length is 2 * _duration + _nextAnimationDelay, which is 1.4 s with the
			// defaults.
			yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
		}
		
		while (_repeat)
		{
			_image.DOColor(_animationColor, _duration).SetEase(_ease);
			_image.DOColor(_sourceColor, _duration).SetEase(_ease).SetDelay(_duration);
			
			yield return new WaitForSeconds((_duration * 2) + _nextAnimationDelay);
		}
		
		// Clears _animating once _repeat is false, so StartAnimation works again.
		StopAnimation();
	}
}
