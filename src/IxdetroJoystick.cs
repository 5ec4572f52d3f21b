using UnityEngine;
using UnityEngine.UI;
using Sirenix.OdinInspector;

[DisallowMultipleComponent]
public class IxdetroJoystick : MonoBehaviour
{
    private RectTransform _joystickBaseRectTransform, _joystickTopRectTransform;
    private Canvas _uiCanvas;

    #region Debug
    [TitleGroup("Debug")]

    [HideInPlayMode]
    [SerializeField]
    private bool DebugJoystick;

    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private bool _playerIsTouchingJoystick;

    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private float _joystickRadius;

    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private float CanvasScaleFactor;

    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private float DistanceBetweenTapAndJoystick;

    [Title("Joystick Movement Axis")]
    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private float XAxis;

    [HideInEditorMode]
    [ShowIf("DebugJoystick", true)]
    [ReadOnly]
    [SerializeField]
    private float YAxis;

    #endregion Debug

    private UIController _uiController;

    #region Setup/Teardown

    private void Awake()
    {
    }

    private void Start()
    {
        // Grab the UI Canvas
        _uiController = FindObjectOfType<UIController>();
        Canvas[] joystickCanvasList = _uiController.GetComponentsInChildren<Canvas>();
        if (joystickCanvasList.Length != 1)
        {
            Debug.LogError("UIController should only have one canvas");
        }
        // Index 0 is read even after the error above, so a hierarchy without a canvas throws here.
        _uiCanvas = joystickCanvasList[0];

        #region Joystick Bindings

        // Try to grab the Joystick Top and Base
        // NOTE: This assumes that the Joystick Controller is on the parent of the Base and Top
        // We also ensure that we've grabbed the base or top by deciding based on the size of the joysticks
        System.Collections.Generic.List<Image> joysticksImageList = new System.Collections.Generic.List<Image>();
        for (int i = 0; i < transform.childCount; i++)
        {
            joysticksImageList.Add(transform.GetChild(i).GetComponent<Image>());
        }

        if (joysticksImageList.Count != 2)
        {
            Debug.LogError("Ixdetro Joystick must have exactly two children");
        }

        _joystickBaseRectTransform = joysticksImageList[0].rectTransform;
        _joystickTopRectTransform = joysticksImageList[1].rectTransform;

        // Determine which is the base and which is the top based on size
        if (_joystickBaseRectTransform.sizeDelta.x < _joystickTopRectTransform.sizeDelta.x)
        {
            _joystickBaseRectTransform = joysticksImageList[1].rectTransform;
            _joystickTopRectTransform = joysticksImageList[0].rectTransform;
        }

        #endregion Joystick Bindings

        CanvasScaleFactor = _uiCanvas.scaleFactor;

        // Radius in screen pixels: base width times the canvas scale factor, halved, so it can be
        // compared with mouse and touch positions. A 200-wide base at scale 1.5 gives a radius of
        // 150.
        _joystickRadius = (_joystickBaseRectTransform.sizeDelta.x * _uiCanvas.scaleFactor) / 2;
    }

    #endregion Setup/Teardown

    #region Update

    private void Update()
    {
        // Input is only read while the game UI is active, so the axes keep their last values on
        // other screens.
        if (_uiController.ActiveUI == UIController.UIType.Game)
        {
            Vector3 tapPoint = Vector3.zero;

            // Mouse input wins over touch; only the first touch is read, and any extra fingers are
            // ignored.
            if (Input.GetMouseButton(0))
            {
                tapPoint = Input.mousePosition;
            }
            else if (Input.touchCount > 0)
            {
                tapPoint = Input.GetTouch(0).position;
            }
            else
            {
                // With no input the latch clears, the knob snaps back to the centre and both axes
                // drop to zero.
                _playerIsTouchingJoystick = false;

                // Reset the joystick position once the player removes his/her finger
                _joystickTopRectTransform.position = _joystickBaseRectTransform.transform.position;
                XAxis = 0f;
                YAxis = 0f;

                if (DebugJoystick)
                {
                    DistanceBetweenTapAndJoystick = 0f;
                }

                return;
            }

            // Distance is measured in screen space against the base's world position, which for a
            // screen-space canvas is in pixels.
            float distanceBetweenTapPointAndBase = Vector3.Distance(tapPoint, _joystickBaseRectTransform.position);

            if (DebugJoystick)
            {
                DistanceBetweenTapAndJoystick = distanceBetweenTapPointAndBase;
            }

            // NOTE: Even if the player has not touched the joystick, if he/she touches the canvas within the joystick radius, we consider it to be a joystick touch
            // This allows the player to touch anywhere on screen as opposed to just touching the joystick
            if (!_playerIsTouchingJoystick && distanceBetweenTapPointAndBase < _joystickRadius)
            {
                _playerIsTouchingJoystick = true;
            }

            if (_playerIsTouchingJoystick)
            {
                Vector3 tapPointOffsetFromBase = tapPoint - _joystickBaseRectTransform.transform.position;

                // Inside the radius the axes scale linearly, so a tap 75 px right of the centre
                // with radius 150 gives an X of 0.5.
                if (distanceBetweenTapPointAndBase <= _joystickRadius)
                {
                    XAxis = tapPointOffsetFromBase.x / _joystickRadius;
                    YAxis = tapPointOffsetFromBase.y / _joystickRadius;
                }
                else
                {
                    // Outside the radius the offset is normalised to unit length, so the knob
                    // stays on the rim; 300 px right gives an X of 1.
                    XAxis = tapPointOffsetFromBase.x / distanceBetweenTapPointAndBase;
                    YAxis = tapPointOffsetFromBase.y / distanceBetweenTapPointAndBase;
                }

                // The knob is redrawn from the clamped axes, so it never leaves the base circle.
                _joystickTopRectTransform.position = _joystickBaseRectTransform.transform.position + new Vector3(XAxis * _joystickRadius, YAxis * _joystickRadius, 0f);
            }
        }
    }

    #endregion Update

    #region Public Getters

    /// <summary>
    /// Returns zero whenever the joystick isn't held, whatever XAxis last held.
    /// </summary>
    public float GetXAxis()
    {
        if (_playerIsTouchingJoystick)
        {
            return XAxis;
        }
        else
        {
            return 0f;
        }
    }

    public float GetYAxis()
    {
        if (_playerIsTouchingJoystick)
        {
            return YAxis;
        }
        else
        {
            return 0f;
        }
    }

    public bool HasInput()
    {
        return _playerIsTouchingJoystick;
    }

    #endregion Public Getters
}
