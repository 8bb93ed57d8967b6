/*
 * Lists the world-space centres of a length by height block of cells on the attached Grid, centred
 * on cell 0,0. Awake must run first to cache the Grid.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
    [SerializeField]
    private int height;
    [SerializeField]
    private int length;

    private Grid grid;

    private void Awake()
    {
        grid = GetComponent<Grid>();
    }

    public Vector3[] GetMapPositions()
    {
        Vector3[] positions = new Vector3[length * height];

        // For length 5, x runs from -2 to 2, and for length 4 from -2 to 1. i advances in the
        // inner loop, so z varies fastest.
        for(int x = -length / 2, i = 0; x < length - length / 2; x++)
        {
            for (int z = -height / 2; z < height - height / 2; z++, i++)
            {
                positions[i] = grid.GetCellCenterWorld(new Vector3Int(x, 0, z));
            }
        }

        return positions;
    }
}
