using UnityEngine;

public class Map : MonoBehaviour
{
    // If the map is rectangular use width and length for x and z max extents in world space
    [SerializeField] float width = 35f;
    [SerializeField] float length = 30f;

    // If the map is elliptical use radiusX and radiusZ
    [SerializeField] float radiusX = 35f;
    [SerializeField] float radiusZ = 30f;
    
    // init. variable off-site so no null vars in expression
    Vector3 zero = new Vector3(0, 0, 0);

    /// <summary>
    /// Return the positions for the map based on those set in the inspector. This Returns a position in radiusX, radiusY if radius is non-zero and 
    /// in Width/length otherwise.
    /// </summary>
    /// <returns></returns>
    public Vector3[] GetMapPositions()
    {
        // Only warns; the positions are still computed from the zero origin.
        if(zero.Equals(transform.position)) Debug.LogWarning("Map is at zero, possibly un-intialized");
        
        float curX = transform.position.x; // get the base of the game plane this is assigned too
        float curY = transform.position.y; // (this is needed in the case the plane is not on zero)
        float curZ = transform.position.z;

        // Radial mode wins whenever both radii are positive; rect mode is used only if either
        // radius is zero or negative.
        return radiusX > 0 && radiusZ > 0 ? GetMapPositionRadial(curX, curY, curZ) : GetMapPositionRect(curX, curZ); 
    }

    /// <summary>
    /// Use radial params to return 4 cardinal positions over 90 degree intervals
    /// counter-clockwise starting from the right
    /// </summary>
    /// <param name="curX"></param>
    /// <param name="curY"></param>
    /// <param name="curZ"></param>
    /// <returns></returns>
    Vector3[] GetMapPositionRadial(float curX, float curY, float curZ)
    {
        Vector3[] points = new Vector3[4]; // there are only 4 points on a Rect or cross (for radial)

        int degrees = 0;
        for (int i = 0; i < 4; i++)
        {
            // Angles 0, 90, 180 and 270 give right, forward, left and back points, e.g. with radii
            // 35 and 30 around the origin: (35,y,0), (0,y,30), (-35,y,0), (0,y,-30), up to float
            // error in Cos and Sin.
            points[i] = new Vector3(
                curX + (radiusX * Mathf.Cos(degrees * Mathf.Deg2Rad)),
                curY,
                curZ + (radiusZ * Mathf.Sin(degrees * Mathf.Deg2Rad))
            );

            degrees = degrees + 90; // rotates over 360 degs counter-clockwise if degrees is +90
        }

        return points;
    }

    /// <summary>
    /// Take world w/l, compute 4 cardinal 2d points (x, z) 1 around the largest extent of each side of the map
    /// </summary>
    /// <param name="curX"></param>
    /// <param name="curZ"></param>
    Vector3[] GetMapPositionRect(float curX, float curZ)
    {
        // Half extents, so a 30 by 35 map spans 15 units each way in z and 17.5 in x from the
        // map's position.
        float h = length / 2; // worm position is assumed to start somewhere close to center or lowest z extent of map 
        float w = width / 2;

        // lowest z (since looking down z-axis from blender -> z is up)
        // highest x (since looking down z from above in the world space this is the "right" side of the map)
        // highest z extent
        // smallest x extent (look above)
        Vector3[] vectors = { new Vector3(curX, 0, curZ - h), 
                              new Vector3(curX + w, 0, curZ), 
                              new Vector3(curX, 0, curZ + h), 
                              new Vector3(curX - w, 0, curZ) };
        return vectors;
    }

    /// <summary>
    /// Select a random position on the map
    /// This function ignores suggestions and actually gets a random position within the map
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosition(Vector3[] suggestions = null)
    {
        // The range is centred on the map's position and ignores the radii.
        return new Vector3(
            transform.position.x + Random.Range(-width / 2, width / 2),
            0,
            transform.position.z + Random.Range(-length / 2, length / 2)
            );
    }
}
