using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
[RequireComponent(typeof(DebugController))]
public class DebugButton : MonoBehaviour
{
    private DebugController.AnchorType _previousAnchor;

    // Inspector Properties
    [SerializeField]
    private DebugController.AnchorType _anchor = DebugController.AnchorType.TopRight;

    [SerializeField]
    private GameObject _buttonPrefab;

    // Public Properties
    public Button ButtonHandle { get; private set; }

    // Private Properties
    private RectTransform _rectTransform;
    private DebugController _debugController;

    private void Awake()
    {
        // Disable this script to disable the demo button
        if (!enabled)
        {
            return;
        }

        // Instantiate the button
        GameObject button = Instantiate(_buttonPrefab);
        button.name = "Demo Button";

        // Get button handles
        _rectTransform = button.GetComponent<RectTransform>();
        ButtonHandle = button.GetComponent<Button>();

        // Get the debug controller
        _debugController = FindObjectOfType<DebugController>();

        // Apply inspector state
        _debugController.SetAnchorPosition(_anchor, _rectTransform);
    }

    private void Start()
    {
    }
}
