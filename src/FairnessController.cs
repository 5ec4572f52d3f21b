/*
 * Tracks a streak of results against a serialized target score and, on each AdjustFairness call,
 * moves the saved AlphaModifier. A score below the target raises it and any other score lowers it,
 * by a step that grows geometrically with the streak length, clamped to
 * 0.._maximumFairnessModifier. Awake registers a persistent singleton and derives the growth base
 * once from the cap and streak settings. The value is read from, written to and saved through
 * SaveGameController.Instance, so that controller must exist before AdjustFairness runs.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent, RequireComponent(typeof(SaveGameController))]
public class FairnessController : MonoBehaviour
{
    public static FairnessController Instance;

    [SerializeField]
    private int _targetScore;

    [Space, ReadOnly]
    [SerializeField]
    private int _consecutiveGamesCounter;

    [ReadOnly]
    [SerializeField]
    private float _base;
    private int _recentPerformanceDirection;

    [Range(0.1f, 0.6f)]
    [SerializeField]
    private float _maximumFairnessModifier = 0.2f;

    [Range(5, 15)]
    [SerializeField]
    private int _maximumConsecutiveGames = 7;

    [ReadOnly]
    [SerializeField]
    private float _delta = 0.001f;

    private void Awake()
    {
        // check singleton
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

        // Computed after the singleton check, so a discarded duplicate never gets here; inspector
        // changes to the cap or streak length made later do not affect the base until the next
        // Awake.
        _base = CalculateBase(_maximumConsecutiveGames, _maximumFairnessModifier);
    }

    public void AdjustFairness()
    {
        // no target score?
        if (_targetScore <= 0)
        {
            return;
        }

        if (SaveGameController.Instance.SaveGameData.Score < _targetScore)
        {
            // A miss after a run of hits (negative counter) restarts at 0, so the first step in
            // the new direction is delta times base^0; from 0 a miss goes to 1. Reaching the
            // target mirrors this with negative counts.
            if (_consecutiveGamesCounter < 0)
            {
                _consecutiveGamesCounter = 0;
            }
            else
            {
                _consecutiveGamesCounter++;
            }

            _recentPerformanceDirection = 1;
        }
        else
        {
            if (_consecutiveGamesCounter > 0)
            {
                _consecutiveGamesCounter = 0;
            }
            else
            {
                _consecutiveGamesCounter--;
            }

            _recentPerformanceDirection = -1;
        }

        float newFairnessModifier = SaveGameController.Instance.SaveGameData.AlphaModifier;

        // With the default base, which comes out near 2.0, and delta 0.001, consecutive misses add
        // 0.002, 0.004, 0.008 and so on. The clamp below keeps the result within 0..cap.
        newFairnessModifier += _recentPerformanceDirection * _delta * Mathf.Pow(_base, Mathf.Abs(_consecutiveGamesCounter));

        if (newFairnessModifier < 0f)
        {
            newFairnessModifier = 0f;
        }
        else if (newFairnessModifier > _maximumFairnessModifier)
        {
            newFairnessModifier = _maximumFairnessModifier;
        }

        SaveGameController.Instance.SaveGameData.AlphaModifier = newFairnessModifier;

        SaveGameController.Instance.SaveGame();
    }

    /// <summary>
    /// With the defaults (delta 0.001, cap 0.2, 7 games) the sum of result^0..result^7 must reach
    /// 200; at 1.9 it is about 188 and at 2.0 it is 255, so the loop stops near 2.0.
    /// </summary>
    private float CalculateBase(int maximumConsecutiveGames, float maximumFairnessModifier)
    {
        if (maximumConsecutiveGames <= 0)
        {
            return 0;
        }

        float result = 0f;
        float localFairnessModifier = 0f;
        // The base is raised in 0.1 steps until _delta-sized steps over a full streak (_delta * sum
        // of result^i for i = 0..max) reach the modifier cap, so the worst streak alone can reach
        // the cap.
        while (_delta * localFairnessModifier < maximumFairnessModifier)
        {
            result += 0.1f;
            localFairnessModifier = 0f;
            for (int i = maximumConsecutiveGames; i >= 0; i--)
            {
                localFairnessModifier += Mathf.Pow(result, i);
            }
        }

        return result;
    }
}
