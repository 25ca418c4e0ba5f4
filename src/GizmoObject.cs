/*
 * Draws an editor gizmo: a half-unit ray along the object's facing and a cube, both in GColor.
 * RunnerAni recognises objects carrying this component as respawn points.
 */
using UnityEngine;

public class GizmoObject : MonoBehaviour
{
    public Color GColor = Color.white;
    public float GSize = 1.0f;

    void OnDrawGizmos()
    {
        Gizmos.color = GColor;
                
        Vector3 vecRayEnd = this.transform.TransformDirection(Vector3.forward) / 2.0f;
        Gizmos.DrawRay(this.transform.position, vecRayEnd);

        // Scale appears twice, in the matrix and in the cube size, so the drawn edge is GSize
        // squared; GSize 2 gives an edge of 4.
        Matrix4x4 matCube = Matrix4x4.TRS(this.transform.position, this.transform.rotation, Vector3.one * this.GSize);
        Gizmos.matrix = matCube;
        Gizmos.DrawCube(Vector3.zero, Vector3.one * this.GSize);
    }


    void OnTriggerEnter(Collider other)
    {

    }

    private void OnTriggerExit(Collider other)
    {
        
    }

}
