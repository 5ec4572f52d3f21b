/*
 * Moves a pooled projectile along its local up axis and sends it back to its pool when its
 * lifetime runs out. GunController calls ResetProjectile after parenting it, and PlayerController
 * reads its damage and may remove it early on a hit.
 */
using UnityEngine;

[DisallowMultipleComponent]
public class ProjectileController : MonoBehaviour
{
    #region VARIABLES

    [SerializeField] private float _movespeed;
    [SerializeField] private float _existanceTime = 2f;
    private float _spawnTime = 0f;
    [SerializeField] private PoolController.PoolType _projectilePoolType;
    [SerializeField] private bool _playerCollisionDestructable=true;//this is for lasers to be diable after player collision
    private bool _initialized = false;
    [SerializeField] private float _damagePerHit=10f;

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
        // Movement follows the projectile's own rotation, so the recoil angle set when it was
        // fired bends its path.
        transform.position += transform.up * _movespeed * Time.deltaTime;


        // Lifetime counts from the last ResetProjectile call. With the default of 2 s, a
        // projectile reset at time 10 is removed on the first frame after 12.
        if(_spawnTime+_existanceTime<Time.time)
        {
            RemoveProjectile();
        }
    }

    #endregion

    #region METHODS

    public float DamagePerHit{get{return _damagePerHit;}}

    public void RemoveProjectile()
    {
        // The serialized pool type must match the pool the object came from, since it decides
        // where the object is returned.
        PoolController.Instance.ReturnPooledObject(_projectilePoolType, gameObject);
    }

    public void ResetProjectile()
    {
        // Zeroing the local position puts the projectile at its new parent's origin, so it must be
        // called after parenting.
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        _spawnTime = Time.time;
    }

    public bool IsDestroyedOnPlayerCollision()
    {
        return _playerCollisionDestructable;
    }

    #endregion
}
