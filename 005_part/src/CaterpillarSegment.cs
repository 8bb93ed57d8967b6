using UnityEngine;

/// <summary>
/// Declares no members, so it adds nothing beyond its type.
/// </summary>
public class CaterpillarSegment : MonoBehaviour
{

}
