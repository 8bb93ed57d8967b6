using System.Collections.Generic;
using UnityEngine;

public class Map : MonoBehaviour
{
    /// <summary>
    /// The result combines the spiral points with four corner points around each node point. Exact
    /// duplicates are then removed, and first-seen order is kept.
    /// </summary>
    public Vector3[] GetMapPositions()
    {
        print("Map positions loaded.");

        // Initialize lists to store the generated vectors and nodal positions.
        List<Vector3> vectors = new List<Vector3>();
        List<Vector3> nodeVectors = new List<Vector3>();

        // Calculate the number of layers of vectors (like levels of rings in a spiral).
        int vectorLayers = GetComponent<SpiralGenerator>().maxLevel * 4;

        // Loop through each layer to generate vectors.
        for (int l = 1; l <= vectorLayers; l++)
        {
            // Generate vectors for the current layer.
            for (int i = 0; i < GetComponent<SpiralGenerator>().maxLevel - 1; i++)
            {
                // Add a vector based on the current side and horizontal position of the vector, and the selected spiral radius.
                vectors.Add(GetComponent<SpiralGenerator>().SpiralVectors(l, (4 * (l - 1)) + i) * GetComponent<SpiralGenerator>().forceVector);
            }
        }

        // Generate nodal vectors based on the number of layers and their segment offsets.
        for (int s = 1; s <= vectorLayers; s++)
        {
            for (int i = 0; i < GetComponent<SpiralGenerator>().maxLevel - 1; i++)
            {
                // Add a vector based on the current side and horizontal position of the vector, and the selected spiral radius.
                nodeVectors.Add(GetComponent<SpiralGenerator>().SpiralVectors(s, (GetComponent<SpiralGenerator>().maxLevel * (s - 1)) + i) * GetComponent<SpiralGenerator>().forceVector);
            }
        }

        List<Vector3> combinedVectors = new List<Vector3>();

        // Añadimos todos los vectores primarios a la lista combinada.
        combinedVectors.AddRange(vectors);

        // Por cada vector nodal, aplica sus desplazamientos y añádelos.
        float offsetX = 0.5f * GetComponent<SpiralGenerator>().forceVector;
        float offsetZ = 0.5f * GetComponent<SpiralGenerator>().forceVector;

        foreach (Vector3 nodeVector in nodeVectors)
        {
            for (int i = -1; i <= 1; i += 2)
            {
                for (int j = -1; j <= 1; j += 2)
                {
                    Vector3 displacedNodeVector = new Vector3(nodeVector.x + (offsetX * i), nodeVector.y, nodeVector.z + (offsetZ * j));
                    combinedVectors.Add(displacedNodeVector);
                }
            }
        }

        // Limpiamos la lista para eliminar duplicados.
        // Nota: En lugar de List<Vector3>().Distinct().ToList(), que añade mucha sobrecarga porque necesita una implementación particular de EqualityComparer,
        // implementamos un método simple para verificar manualmente duplicados.

        List<Vector3> cleanedVectors = new List<Vector3>();

        foreach (Vector3 vector in combinedVectors)
        {
            bool isDuplicate = false;

            // Comprobamos si el vector ya está en la lista limpia.
            foreach (Vector3 cleanedVector in cleanedVectors)
            {
                // Vector3 == compares using an approximate tolerance, so near-equal points are
                // also treated as duplicates. This check is O(n²) in the number of points.
                if (vector == cleanedVector)
                {
                    isDuplicate = true;
                    break;
                }
            }

            // Si no es un duplicado, lo añadimos a la lista limpia.
            if (!isDuplicate)
            {
                cleanedVectors.Add(vector);
            }
        }


        // Convert the list to a vector array and return it.
        return cleanedVectors.ToArray();
    }
}
