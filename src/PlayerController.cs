/*
 * Drives the player: joystick movement, health, damage with a short stun, coin pickups and a score
 * that counts elapsed time. Trigger contacts lead to the damage and pickup helpers, and these feed
 * a health bar and the background tint through DOTween. The stun flag, set by damage and cleared
 * when the colour tween completes, blocks movement and further damage.
 */
using DG.Tweening;
using UnityEngine;

[DisallowMultipleComponent]
[RequireComponent(typeof(Rigidbody2D))]
public class PlayerController : MonoBehaviour
{
    #region VARIABLES

    private IxdetroJoystick _ixdetroJoystick;
    private UIController _uiController;
    private UIViewScore _uiViewScore;
    private UIViewCoin _uiViewCoin;
    private Rigidbody2D _rigidbody2D;
    private SpriteRenderer _spriteRenderer;
    private SpriteRenderer _backgroundRenderer;

    /// <summary>
    /// While true, Update skips joystick input and triggers from hazards and projectiles are
    /// ignored, which gives a short window in which the player cannot be hit.
    /// </summary>
    private bool _isStunned=false;

    [SerializeField] private float _movespeed = 2f;
    [SerializeField] private Transform _healthBarFillTransform;

    private float _movementSquishFactor = .9f;
    private float _stunFromDamageDuration = .15f;

    [Header("Health")]
    [SerializeField] private float _maxHealth = 100f;
    [SerializeField] private float _currentHealth = 100f;
    /// <summary>
    /// x is the fill's local Y at zero health and y is its local Y at full health.
    /// </summary>
    [SerializeField] private Vector2 _healthBarFillMinMaxYPosition = new Vector2(-0.48f, 0f);
    private Color _healthyBackgroundColor;
    private Color _damagedBackgroundColor;
    [SerializeField] private float _scoreAccumulated = 0f;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        _rigidbody2D = GetComponent<Rigidbody2D>();
        _spriteRenderer = GetComponent<SpriteRenderer>();
        // Needs a scene object tagged Background that has a SpriteRenderer. Its colour shows the
        // current health.
        _backgroundRenderer = GameObject.FindGameObjectWithTag("Background").GetComponent<SpriteRenderer>();
        _healthyBackgroundColor = ColorExtension.HexToColor("#2A0000FF");
        _damagedBackgroundColor = ColorExtension.HexToColor("#940000FF");
    }

    private void Start()
    {
        _ixdetroJoystick = FindObjectOfType<IxdetroJoystick>();
        _uiController=FindObjectOfType<UIController>();
        _uiViewCoin=FindObjectOfType<UIViewCoin>();
        _uiViewScore=FindObjectOfType<UIViewScore>();

        if (_ixdetroJoystick==null)
        {
            Debug.LogError("Ixdetro Joystick is missing");
        }
    }

    private void Update()
    {
        // Checked every frame while the Game UI is active, so the loss is handled as soon as
        // health reaches zero or drops below it.
        if (_currentHealth <= 0f && _uiController.ActiveUI==UIController.UIType.Game)
        {
            AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Lost);
			_uiController.UIGameContinue();
        }

        // Score is elapsed seconds, and it keeps counting whatever UI is active.
        _scoreAccumulated += Time.deltaTime;

        // Only a higher value is written, so the saved Score tracks the highest time reached.
        // After ResetPlayer nothing is written until the old value is passed.
        if(_scoreAccumulated > SaveGameController.Instance.SaveGameData.Score) //this will slow down the game on every frame, but will be cool with smaller time value
        {
            SaveGameController.Instance.SaveGameData.Score = _scoreAccumulated;
            _uiViewScore.UpdateScoreText(.2f);
        }

        if (_isStunned)
            return;

        Vector2 input = new Vector2(_ixdetroJoystick.GetXAxis(), _ixdetroJoystick.GetYAxis());

        _rigidbody2D.velocity = input * _movespeed;
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Resets all the player properties to the default point
    /// </summary>
    public void ResetPlayer()
    {
        gameObject.SetActive(true);
        _isStunned = false;
        _rigidbody2D.velocity = Vector3.zero;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        _spriteRenderer.color = Color.white;
        _backgroundRenderer.color = _healthyBackgroundColor;
        _currentHealth = _maxHealth;
        _scoreAccumulated = 0f;
        // A ratio of 1 moves the fill to its full-health Y and gives the healthy background
        // colour.
        InvokeHPBarUpdate(1f);
    }

    /// <summary>
    /// Sets the players score after a potential joker has been used
    /// </summary>
    /// <param name="score"></param>
    public void SetPlayerScore(float score)
    {
        // Update keeps adding time from this value.
        _scoreAccumulated = score;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Hazard") && !_isStunned)
        {
            InflictDamageFromSpikes();
        }

        if (collision.CompareTag("Projectile") && !_isStunned)
        {
            // Assumes every object tagged Projectile carries a ProjectileController.
            ProjectileController projectile = collision.GetComponent<ProjectileController>();

            InflictDamageFromProjectiles(projectile.DamagePerHit);

            // Projectiles set as not destructible stay active after a hit and go back to the pool
            // only when their lifetime runs out.
            if(projectile.IsDestroyedOnPlayerCollision())
                projectile.RemoveProjectile();
        }

        // Coins are collected even while the player is stunned.
        if (collision.CompareTag("Coin"))
        {

            AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Coin);
            SaveGameController.Instance.SaveGameData.Coin++;
            // The game is saved on every pickup, so the coin count is stored at once.
            SaveGameController.Instance.SaveGame();
            _uiViewCoin.UpdateCoinText(.2f);
            //Spawn the coin popup
            GameObject coinPopup = PoolController.Instance.GetPooledObject(PoolController.PoolType.CoinPopup);
            coinPopup.SetActive(true);
            coinPopup.transform.position = collision.transform.position;
            coinPopup.GetComponentInChildren<CoinPopup>().StartAnimation();//the coin will be deactivated by the popup

            //Hide the coin, animation will be played when ready
            collision.GetComponentInChildren<Coin>().Disappear();
        }
    }

    private void InflictDamageFromSpikes()
    {
        DamagePlayerHealth(10f);

        _isStunned = true;


        _rigidbody2D.velocity = Vector2.zero;
        // Pushes the player toward the world origin. Example: at (3, 4) with speed 2, the velocity
        // becomes (−0.6, −0.8)·2.5 = (−1.5, −2).
        _rigidbody2D.velocity = -transform.position.normalized * _movespeed * 1.25f;
        GameController.Instance.ShakeCamera(_stunFromDamageDuration,.15f,10,90);


        //Animate
        transform.localScale = Vector3.one;
        // Completing any running scale tween first means each hit starts from full scale. The yoyo
        // then reaches 0.8 and comes back within the stun duration.
        transform.DOComplete();
        transform.DOScale(.8f, _stunFromDamageDuration/2).SetLoops(2, LoopType.Yoyo);

        _spriteRenderer.DOKill();
        // The stun ends when this tween completes, after 0.15 s. Killing the previous colour tween
        // first keeps only the latest callback pending.
        _spriteRenderer.DOColor(ColorExtension.HexToColor("#FF3A3AFF"), _stunFromDamageDuration).OnComplete(() =>
        {
            _spriteRenderer.DOColor(Color.white,.3f);
            _isStunned = false;
        });
    }

    private void InflictDamageFromProjectiles(float projectileDamage)
    {
        DamagePlayerHealth(projectileDamage);

        _isStunned = true;

        // Projectile hits only halve the velocity, with no knockback.
        _rigidbody2D.velocity /= 2f;

        //Animate
        transform.localScale = Vector3.one;
        transform.DOComplete();
        transform.DOScale(.8f, _stunFromDamageDuration/2).SetLoops(2, LoopType.Yoyo);

        _spriteRenderer.DOKill();
        // A quarter of the stun duration, about 0.04 s, so projectile hits leave only a very short
        // window.
        _spriteRenderer.DOColor(ColorExtension.HexToColor("#FF3A3AFF"), _stunFromDamageDuration/4).OnComplete(() =>
        {
            _spriteRenderer.DOColor(Color.white,.3f);
            _isStunned = false;
        });
    }

    private void DamagePlayerHealth(float damage)
    {
        AudioController.Instance.PlaySoundEffect(AudioController.SoundEffectType.Hit);

        // Health is not clamped and can go below zero.
        _currentHealth -= damage;

        InvokeHPBarUpdate(_currentHealth/_maxHealth);
    }

    private void InvokeHPBarUpdate(float normalizedHP)
    {
        float maxY = _healthBarFillMinMaxYPosition.y;
        // Mathf.Lerp and Color.Lerp clamp the ratio to 0–1, so negative health shows an empty bar.
        // Example: 70/100 gives Y = −0.48 + 0.7·0.48 = −0.144.
        float minY = _healthBarFillMinMaxYPosition.x;

        _healthBarFillTransform.DOKill();
        // SetUpdate(true) makes the tween run whatever Time.timeScale is.
        _healthBarFillTransform.DOLocalMoveY(Mathf.Lerp(minY,maxY,normalizedHP),.3f).SetUpdate(true);

        _backgroundRenderer.DOKill();
        _backgroundRenderer.DOColor(Color.Lerp(_damagedBackgroundColor,_healthyBackgroundColor, normalizedHP), .5f).SetUpdate(true);
    }

    #endregion
}
