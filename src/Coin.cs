/*
 * Shows and hides a coin by tweening its scale, and turns its trigger collider on or off to match.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent]
public class Coin : MonoBehaviour
{
    #region VARIABLES

    private CircleCollider2D _circleCollider2D = null;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        _circleCollider2D = GetComponent<CircleCollider2D>();
    }

    private void Start()
    {
    }

    private void Update()
    {        
    }

    #endregion

    #region METHODS

    [Button("Show")]
    public void Appear()
    {
        // Killing the running tween first stops an earlier show or hide from fighting this one.
        transform.DOKill();
        transform.DOScale(Vector3.one * 0.4828523f, 0.5f);
        // The collider turns on at once, so the coin can be collected while it is still growing.
        _circleCollider2D.enabled = true;
    }

    [Button("Hide")]
    public void Disappear()
    {
        transform.DOKill();
        transform.DOScale(Vector3.zero, 0.5f);
        // Turning the collider off here stops the same coin from being collected again while it
        // shrinks.
        _circleCollider2D.enabled = false;
    }

    public void DisappearInstant()
    {
        transform.DOKill();
        transform.localScale = Vector3.zero;
        _circleCollider2D.enabled = false;
    }

    #endregion
}
