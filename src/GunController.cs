/*
 * Runs one gun: it takes a timed shooting sequence, shows a charging colour before each shot, and
 * fires pooled projectiles. GunArrayController starts and stops sequences, and Update fires them
 * only while the Game UI is active.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent]
public class GunController : MonoBehaviour
{
    #region VARIABLES

    private UIController _uiController;

    private WaveScriptableObject.GunActionSequence _currentGunActionSequence;
    
    private float _nextShotTime =0f;
    /// <summary>
    /// Counts the shots fired in the current sequence. A sequence stops once this passes Repeats,
    /// so it fires Repeats + 1 shots in all.
    /// </summary>
    private float _repeatIndex =0f;

    private SpriteRenderer _childSpriteRenderer;

    [SerializeField] private PoolController.PoolType _projectileType = PoolController.PoolType.BasicBullet;
    [SerializeField] private bool _allowRecoil=true;
    [SerializeField] private Vector2 _recoilMinMaxAngle = new Vector2(-7.5f,7.5f);

    private float _gunPreFireAnimationPreDelay=1f;//has to be same as gif animation

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        // The first child's sprite serves as the charge indicator, which is clear when the gun is
        // idle.
        _childSpriteRenderer = transform.GetChild(0).GetComponent<SpriteRenderer>();
    }

    private void Start()
    {
        _uiController = FindObjectOfType<UIController>();
    }

    private void Update()
    {
        if(_currentGunActionSequence!=null && _uiController.ActiveUI == UIController.UIType.Game)
        {
            // During the last second before a shot this condition holds every frame, so the 0.1 s
            // colour tween is killed and restarted each frame.
            if(_nextShotTime<Time.time+_gunPreFireAnimationPreDelay)//prefire animation
            {
                _childSpriteRenderer.DOKill();
                if(_projectileType==PoolController.PoolType.BasicBullet)_childSpriteRenderer.DOColor(Color.red,0.1f);
                if(_projectileType==PoolController.PoolType.Laser)_childSpriteRenderer.DOColor(Color.cyan,0.1f);
                if(_projectileType==PoolController.PoolType.StrongerBullet)_childSpriteRenderer.DOColor(Color.magenta,0.1f);
            }

            if(_nextShotTime<Time.time)//shot animation
            {
                _childSpriteRenderer.DOKill();
                _childSpriteRenderer.color = Color.clear;

                Shoot();
                
                // The next time is added to the scheduled time rather than to the current time, so
                // the spacing between shots does not drift with the frame rate.
                _nextShotTime+=_currentGunActionSequence.DelayBetweenShots;
                _repeatIndex++;
                
                // Example: with Repeats 2, shots fire at counts 0, 1 and 2, and the count then
                // reaches 3 and ends the sequence.
                if(_repeatIndex>_currentGunActionSequence.Repeats)
                {
                    StopActionSequence();
                }
            }
        }
    }

    #endregion

    #region METHODS

    public void StartActionSequence(WaveScriptableObject.GunActionSequence gunActionSequence)
    {
        // A gun that is busy ignores new sequences until the current one ends.
        if(_currentGunActionSequence != null)
            return;
        _nextShotTime = Time.time + _gunPreFireAnimationPreDelay;
        _repeatIndex = 0;
        // The sequence's projectile type replaces the one set in the inspector, and it also picks
        // the charge colour.
        _projectileType = gunActionSequence.ProjectileType;
        _currentGunActionSequence = gunActionSequence;
    }

    public void StopActionSequence()
    {
        _currentGunActionSequence = null;
        _childSpriteRenderer.DOKill();
        _childSpriteRenderer.color = Color.clear;
    }

    [Button("Shoot")]
    [DisableInEditorMode]
    public void Shoot()
    {
        GameObject bullet = PoolController.Instance.GetPooledObject(_projectileType);
        bullet.SetActive(true);
        // Parents the projectile under the first child of this gun's parent. ResetProjectile then
        // sets its local position and rotation relative to that object.
        bullet.transform.SetParent(transform.parent.GetChild(0));
        bullet.GetComponent<ProjectileController>().ResetProjectile();

        // The random recoil is set after the reset, which zeroes rotation. Lasers keep a straight
        // aim.
        if(_projectileType!=PoolController.PoolType.Laser)
            bullet.transform.localRotation = Quaternion.Euler(0, 0, Random.Range(_recoilMinMaxAngle.x, _recoilMinMaxAngle.y));
    }
    #endregion
}
