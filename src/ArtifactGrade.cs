/*
 * Attaches one public integer grade to a game object, with no behaviour of its own.
 */
using UnityEngine;

public class ArtifactGrade : MonoBehaviour
{
    public int artifactGrade;
}
