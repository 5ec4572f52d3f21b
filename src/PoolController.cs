using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies of each prefab ready and hands them out, growing a pool that runs dry.
/// </summary>
[DisallowMultipleComponent]
public class PoolController : MonoBehaviour
{
    #region VARIABLES

    public static PoolController Instance;

    public enum PoolType
    {
        Player,
        PlayerHeartSkin,
        PlayerStarSkin,
        PlayerSquareSkin,
        PlayerPentagonSkin,
        PlayerSquareRSkin,
        PlayerHeartRSkin,
        BasicBullet,
        StrongerBullet,
        Laser,
        CoinPopup
    }

    [System.Serializable]
    public class PoolItem
    {
        public PoolType PoolType;
        public GameObject Prefab;
        public int Amount;
    }

    [SerializeField] private List<PoolItem> _poolItemList = new List<PoolItem>();

    private Dictionary<PoolType, GameObject> _prefabDictionary = new Dictionary<PoolType, GameObject>();
    private Dictionary<PoolType, List<GameObject>> _pooledObjectDictionary = new Dictionary<PoolType, List<GameObject>>();
    private Dictionary<PoolType, List<GameObject>> _createdObjectDictionary = new Dictionary<PoolType, List<GameObject>>();

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        for (int i = 0; i < _poolItemList.Count; i++)
        {
            PoolItem poolItem = _poolItemList[i];
            _prefabDictionary[poolItem.PoolType] = poolItem.Prefab;
            _pooledObjectDictionary[poolItem.PoolType] = new List<GameObject>();
            _createdObjectDictionary[poolItem.PoolType] = new List<GameObject>();

            for (int j = 0; j < poolItem.Amount; j++)
            {
                _pooledObjectDictionary[poolItem.PoolType].Add(CreatePooledObject(poolItem.PoolType));
            }
        }
    }

    #endregion

    #region METHODS

    public GameObject GetPooledObject(PoolType poolType)
    {
        List<GameObject> pooledObjectList = _pooledObjectDictionary[poolType];
        if (pooledObjectList.Count == 0)
        {
            return CreatePooledObject(poolType);
        }

        GameObject pooledObject = pooledObjectList[0];
        pooledObjectList.RemoveAt(0);
        return pooledObject;
    }

    public void ReturnPooledObject(PoolType poolType, GameObject pooledObject)
    {
        pooledObject.SetActive(false);
        pooledObject.transform.SetParent(transform);

        // An object can be returned twice, e.g. by a clear while its popup tween still runs.
        if (!_pooledObjectDictionary[poolType].Contains(pooledObject))
        {
            _pooledObjectDictionary[poolType].Add(pooledObject);
        }
    }

    public void ReturnAllPooledObjects()
    {
        foreach (KeyValuePair<PoolType, List<GameObject>> createdObjects in _createdObjectDictionary)
        {
            for (int i = 0; i < createdObjects.Value.Count; i++)
            {
                if (createdObjects.Value[i].activeSelf)
                {
                    ReturnPooledObject(createdObjects.Key, createdObjects.Value[i]);
                }
            }
        }
    }

    private GameObject CreatePooledObject(PoolType poolType)
    {
        GameObject pooledObject = Instantiate(_prefabDictionary[poolType], transform);
        pooledObject.SetActive(false);
        _createdObjectDictionary[poolType].Add(pooledObject);
        return pooledObject;
    }

    #endregion
}
