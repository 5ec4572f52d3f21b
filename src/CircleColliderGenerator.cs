/*
 * Builds a closed circular outline and writes it into the object's EdgeCollider2D when the
 * inspector button is pressed. A cyan gizmo of the same radius shows the circle while the object
 * is selected.
 */
using Sirenix.OdinInspector;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
public class CircleColliderGenerator : MonoBehaviour
{
    #region VARIABLES

    private EdgeCollider2D _edgeCollider;

    [SerializeField] private float _radius = 5f;

    [SerializeField]
    [Range(20f, 80f)]
    private float _vertexCount = 45f;

    private List<Vector2> _points = new List<Vector2>();

    #endregion

    #region GIZMOS AND EDITOR

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(transform.position, _radius);
    }

    [Button("Generate")]
    [DisableInPlayMode]
    public void Generate()
    {
        // Needs an EdgeCollider2D on this same object, because MakeCircle2D writes to it without
        // checking.
        _edgeCollider = GetComponent<EdgeCollider2D>();
        MakeCircle2D(_vertexCount);
    }

    #endregion

    #region METHODS

    private void MakeCircle2D(float numVertices)
    {
        _points.Clear();

        // determine the size (in radians) of each segment
        float segment = 2.0f * Mathf.PI / numVertices;
        for (int i = 0; i < numVertices; i++)
        {
            float theta = segment * i;
            float x = Mathf.Cos(theta) * _radius;
            float y = Mathf.Sin(theta) * _radius;
            _points.Add(new Vector2(x, y));
        }

        // Repeating the first point as the last one closes the edge chain, so 45 vertices give 46
        // points.
        _points.Add(new Vector2(_points[0].x, _points[0].y));
        _edgeCollider.points = _points.ToArray();
    }

    #endregion
}
