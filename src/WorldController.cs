/*
 * Runs the round lifecycle through shared singletons for save data, the object pool and the guns.
 * StartGame wipes the saved run and the score display. GameContinue keeps the saved score and
 * gives it to the new player. Both then return pooled objects, spawn a player with the equipped
 * skin, stop guns, coroutines and coins, and call StartNextWave. ClearGame does the teardown
 * without starting anything. Each wave schedules a coin spawn, chooses a wave asset by
 * score-weighted random selection and queues it on GunArrayController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class WorldController : MonoBehaviour
{
    UIController _uiController;
    UIViewScore _uiViewScore;
    
	[SerializeField]
	private Transform _playerContainerTransform;

    [SerializeField]
    List<WaveScriptableObject> _waveList = new List<WaveScriptableObject>();

    [SerializeField]
    List<Coin> _coinList = new List<Coin>();

    void Awake()
	{
        _uiController = FindObjectOfType<UIController>();
        _uiViewScore = FindObjectOfType<UIViewScore>();
    }
	void Start()
	{
		_coinList.AddRange(FindObjectsOfType<Coin>());
	}

	void Update()
	{
	}

	public void StartGame()
	{
        // Saved data is reset first, so the score display and later GetNextWave calls see the
        // new-game values.
        SaveGameController.Instance.SaveGameData.NewGameReset();
		
        _uiViewScore.UpdateScoreText(0);
        
		// Pooled objects are returned before the player is taken from the pool again.
		PoolController.Instance.ReturnAllPooledObjects();
		SpawnPlayer();
        
        GunArrayController.Instance.StopAllGuns();
        
		// Cancels any pending DelayedSpawnCoin from the previous round before a new one is
		// scheduled.
		StopAllCoroutines();
		RemoveAllCoins();
        StartNextWave();
    }

    public void GameContinue()
    {
        PoolController.Instance.ReturnAllPooledObjects();
        SpawnPlayer();

        var playerController = FindObjectOfType<PlayerController>();
        // The new player's score is set from the saved score instead of being reset.
        playerController.SetPlayerScore(SaveGameController.Instance.SaveGameData.Score);

        GunArrayController.Instance.StopAllGuns();

        StopAllCoroutines();
        RemoveAllCoins();
        StartNextWave();
    }

    public void ClearGame()
    {
        var playerController = FindObjectOfType<PlayerController>();
        // Unity's object-to-bool check skips the reset when no player exists.
        if (playerController)
        {
            playerController.ResetPlayer();
        }

        PoolController.Instance.ReturnAllPooledObjects();
        GunArrayController.Instance.StopAllGuns();

        StopAllCoroutines();
        RemoveAllCoins();
    }

    void SpawnPlayer()
	{
        GameObject playerObject = null;

        // Equipped items 1 to 6 each select a skinned player pool; any other value, such as 0 or
        // 7, uses the default Player pool.
        if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 1)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerHeartSkin);
        }
        else if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 2)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerStarSkin);
        }
        else if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 3)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerSquareSkin);
        }
        else if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 4)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerPentagonSkin);
        }
        else if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 5)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerSquareRSkin);
        }
        else if (SaveGameController.Instance.SaveGameData.CurrentEquippedShopItem == 6)
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.PlayerHeartRSkin);
        }
        else
        {
            playerObject = PoolController.Instance.GetPooledObject(PoolController.PoolType.Player);
        }

        // Parented under the container so it sits in a known place in the hierarchy.
        playerObject.transform.SetParent(_playerContainerTransform);

		var playerController = playerObject.GetComponent<PlayerController>();
        playerController.ResetPlayer();
    }

    void RemoveAllCoins()
    {
        for (int i = 0; i < _coinList.Count; i++)
        {
            _coinList[i].DisappearInstant();
        }
    }

    IEnumerator DelayedSpawnCoin(float delay)
    {
        yield return new WaitForSeconds(delay);

        // The int overload of Random.Range excludes its upper bound, so this indexes 0 to Count -
        // 1.
        _coinList[Random.Range(0, _coinList.Count)].Appear();
        
        // About a 55% chance of a second coin, which may be the same one picked above.
        if (RandomExtension.WeightedBool(0.55f))
        {
            _coinList[Random.Range(0, _coinList.Count)].Appear();
        }

        yield return null;
    }

    public void StartNextWave()
	{
        // Randomly add a coin after random delay
        StartCoroutine(DelayedSpawnCoin(Random.Range(4.0f, 8.0f)));

        var nextWave = GetNextWave();

        GunArrayController.Instance.QueueUpWaveActions(nextWave);
    }

    public WaveScriptableObject GetNextWave()
    {
        float[] weightList;

        // Weights used for scores of 15 or less.
        weightList = new float[] { 1, 1, 0, 1, 0, 0, 1, 0, 0 };

        float score = SaveGameController.Instance.SaveGameData.Score;

        // Bands: (15, 70] uses nine weights, while (70, 120] and above 120 use ten weights, so
        // those bands need at least ten entries in _waveList.
        if (score > 15 && score <= 70)
        {
            weightList = new float[] { 1, 1, 1.2f, 1, 1.2f, 1, 1, 0, 0 };
        }
        else if (score > 70 && score <= 120)
        {
            weightList = new float[] { 0.75f, 1, 1.2f, 1, 1.2f, 1, 1, 2.0f, 0.25f, 0.25f };
        }
        else if (score > 120)
        {
            weightList = new float[] { 0.4f, 0.5f, 0.5f, 0, 0, 0.5f, 1, 1, 1, 1 };
        }

        // The returned index is used directly on _waveList; for example, a score of 100 uses the
        // ten-entry array, where index 7 carries the largest weight, 2.0.
        int weightedResult = RandomExtension.FitnessProportionateSelection(weightList);

        return _waveList[weightedResult];
    }
}
