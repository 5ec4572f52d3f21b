/*
 * Scales an orthographic camera's size against the screen aspect so that the visible world width
 * stays the same on any screen.
 */
using Sirenix.OdinInspector;
using UnityEngine;

[DisallowMultipleComponent]
public class CameraWidthFixer : MonoBehaviour
{
    #region VARIABLES

    [SerializeField] private float _defaultAspectRatio;
    [SerializeField] private float _cameraDefaultSize = 5f;
    private Camera _camera;

    #endregion

    #region UNITY METHODS

    private void Awake()
    {
        _camera = GetComponent<Camera>();
        // Example: size 5, default aspect 0.5 and screen aspect 0.4 give 6.25, and the width
        // 2·size·aspect is 5 in both cases.
        _camera.orthographicSize = _cameraDefaultSize * _defaultAspectRatio / _camera.aspect;
    }

    #endregion
}
