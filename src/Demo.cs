/*
 * Holds play-mode inspector buttons that try out helper calls and camera shake. The serialized
 * fields are not read by any method here.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using TMPro;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class Demo : MonoBehaviour
{
    #region VARIABLES

    [SerializeField] private bool _testBool = false;
    [SerializeField] private int _testInt = 0;
    [SerializeField] private float _testFloat = 0;
    [SerializeField] private string _testString;
    [SerializeField] private Vector2 _testVector2 = new Vector2();
    [SerializeField] private Vector3 _testVector3 = new Vector3();

    [SerializeField] private GameObject _testGameObject = null;
    [SerializeField] private GameObject _testPrefab = null;
    [SerializeField] private Transform _testTransform = null;
    [SerializeField] private RectTransform _testRectTransform = null;
    [SerializeField] private Image _testImage = null;
    [SerializeField] private Button _testButton = null;
    [SerializeField] private ScrollRect _testScrollRect = null;
    [SerializeField] private Scrollbar _testScrollbar = null;
    [SerializeField] private Slider _testSlider = null;

    [SerializeField] private TextMeshProUGUI _testTextMeshProUGUI = null;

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
    }

    #endregion

    #region BUTTON METHODS

    [Button("First Demo Method")]
    [DisableInEditorMode]
    public void FirstDemoMethod()
    {
        string split = "demoooo";
        // The logged result depends entirely on the RemoveEverythingAfterFirst extension.
        split = split.RemoveEverythingAfterFirst("o");
        Debug.Log(split);
	}

    [Button("Second Demo Method")]
    [DisableInEditorMode]
    public void SecondDemoMethod()
    {
        // The three weights add up to 1.0, and their order matches the index checks below.
        float[] enemyFitnesses = {0.58f,0.36f,0.06f}; //Weak, Medium, Hard
        
        for (int i = 0; i < 100; i++)
        {
            // Runs 100 draws, so the log shows how often each index is picked. Any index other
            // than 0, 1 or 2 logs nothing.
            int enemyIndex = RandomExtension.FitnessProportionateSelection(enemyFitnesses);
            if(enemyIndex == 0)
                Debug.Log("Weak Enemy");
            else if(enemyIndex == 1)
                Debug.Log("Medium Enemy");
            else if(enemyIndex == 2)
                Debug.Log("Hard Enemy");
        }
    }

    [Button("Third Demo Method")]
    [DisableInEditorMode]
    public void ThirdDemoMethod()
    {
        float duration = .3f;
        float strength = .25f;
        int vibrato = 15;
        float randomness = 90f;
        // Uses the same parameter order as the knockback shake in PlayerController: duration,
        // strength, vibrato, randomness.
        GameController.Instance.ShakeCamera(duration,strength,vibrato,randomness);
    }

    #endregion
}
