using UnityEngine;

// Helper object for working with Renderers
public static class RendererExtensions
{
    public static bool IsVisibleFrom(this Renderer renderer, Camera camera)
    {
        // Get the plane representations of the camera's frustum
        Plane[] frustumPlanes = GeometryUtility.CalculateFrustumPlanes(camera);

        // TestPlanesAABB will check if a Bounding box is inside a set of planes
        bool inView = GeometryUtility.TestPlanesAABB(frustumPlanes, renderer.bounds);
        return inView;
    }
}
