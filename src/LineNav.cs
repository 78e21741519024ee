/*
 * Draws a two-point line from From to TargetPoint each frame and hides the line while either end
 * is null. Each Awake makes its LineNav the static Instance, so the last one to wake is the one
 * kept.
 */
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class LineNav : MonoBehaviour
{
    public static LineNav Instance { get; private set; }

    public Transform From;
    public Transform TargetPoint;

    private LineRenderer _line;

    void Awake()
    {
        Instance = this;
        _line = GetComponent<LineRenderer>();
    }

    void Update()
    {
        _line.enabled = From != null && TargetPoint != null;
        if (_line.enabled)
        {
            _line.SetPosition(0, From.position);
            _line.SetPosition(1, TargetPoint.position);
        }
    }
}
