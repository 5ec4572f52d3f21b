using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class GunArrayController : MonoBehaviour
{
    #region VARIABLES

    /// <summary>
    /// Only one instance is kept. Any later copy destroys its own GameObject in Awake.
    /// </summary>
    public static GunArrayController Instance;
    private UIController _uiController;
    private UIViewScore _uiViewScore;
    private WorldController _worldController;

    private List<GunController> _gunControllerList = new List<GunController>();

    [SerializeField] private List<WaveScriptableObject.GunActionSequence> _actionQueue = new List<WaveScriptableObject.GunActionSequence>();
    /// <summary>
    /// Starts far in the future, so no queued action can come due before QueueUpWaveActions sets a
    /// real start time. Halving it keeps the sum with a delay finite.
    /// </summary>
    private float _waveStartTime = float.MaxValue / 2f;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        if (Instance==null)
            Instance=this;
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    private void Start()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            // The list follows the order of the children, so a GunID is really a sibling index
            // taken modulo the gun count.
            _gunControllerList.Add(transform.GetChild(i).GetComponentInChildren<GunController>());
        }

        _uiController=FindObjectOfType<UIController>();
        _uiViewScore=FindObjectOfType<UIViewScore>();
        _worldController=FindObjectOfType<WorldController>();
    }

    private void Update()
    {
        // Time.time keeps running while another UI is active, so actions that came due in the
        // meantime all start on the first frame back in Game.
        if(_uiController.ActiveUI!=UIController.UIType.Game)
            return;
        for (int i = 0; i < _actionQueue.Count; i++)
        {
            // Starting an action one second early matches the one-second charge delay in
            // GunController, so the shot leaves at the scheduled time.
            if(_waveStartTime + _actionQueue[i].DelayBeforeStart<Time.time+1f) //1f delay is additional since the gif animation for the gun's charging lasts for around 1 second
            {
                if(_actionQueue[i].ProjectileType==PoolController.PoolType.Laser)
                {
                    //enemy laser guns are paired: the gun half the gun count away shoots too
                    _gunControllerList[(_actionQueue[i].GunID + (_gunControllerList.Count/2)) % _gunControllerList.Count].StartActionSequence(_actionQueue[i]);
                }
                // If the gun is still running an earlier sequence, StartActionSequence ignores
                // this one, but the action is removed from the queue anyway.
                _gunControllerList[_actionQueue[i].GunID % _gunControllerList.Count].StartActionSequence(_actionQueue[i]);
                _actionQueue.RemoveAt(i);
                // Stepping the index back keeps the element that has moved into this slot from
                // being skipped.
                i--;
                if(_actionQueue.Count==0)
                {
                    // The next wave starts once the last action has been started, without waiting
                    // for its shots to finish.
                    _worldController.StartNextWave();
                }
            }
        }
    }
    #endregion

    #region METHODS

    public void QueueUpWaveActions(WaveScriptableObject waveScriptableObject)
    {
        _waveStartTime = Time.time + 3f;//3f delay is added since waveScriptableObject's camera animations lasts for the first 3 seconds (after 0.5 seconds of delay + DOMove duration)
        _actionQueue.Clear();
        for (int i = 0; i < waveScriptableObject.GunActionList.Count; i++)
        {
            // Copying the entries, rather than keeping the asset's list, leaves the
            // ScriptableObject unchanged when Update removes items.
            _actionQueue.Add(waveScriptableObject.GunActionList[i]);
        }
    }

    public void StopAllGuns()
    {
        for (int i = 0; i < _gunControllerList.Count; i++)
        {
            _gunControllerList[i].StopActionSequence();
        }
    }

    #endregion
}
