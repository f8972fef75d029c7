/*
 * Stretches a line from this object to the latest point its BasicRayCast reports hitting,
 * refreshing the start point every frame.
 */
using UnityEngine;

public class LineDraw : MonoBehaviour
{
    public LineRenderer _line;
    void Start()
    {
        _line.SetPosition(0, transform.position);
        GetComponent<BasicRayCast>().Ray_Started_HittingCollider += RayHitting;
    }
    void RayHitting(RaycastHit hit)
    {
        _line.SetPosition(1, hit.point);
    }
    void Update()
    {
        _line.SetPosition(0, transform.position);
    }
}
