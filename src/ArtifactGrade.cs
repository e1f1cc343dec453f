using UnityEngine;

/// <summary>
/// Marks a part of a hero model's weapon that shows only for one artifact grade: 0 the default
/// weapon, 1 every upgraded grade, any other value that grade alone.
/// </summary>
public class ArtifactGrade : MonoBehaviour
{
    public int artifactGrade;
}
