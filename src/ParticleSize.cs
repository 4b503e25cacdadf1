using UnityEngine;

/// <summary>
/// Scales the particle systems of this object and its children: each gets its original start size
/// and start speed times the scale. The originals are taken on the first Resize, and again when
/// init is true.
/// </summary>
public class ParticleSize : MonoBehaviour
{
    private ParticleSystem[] systems;
    private float[] orgStartSize;
    private float[] orgStartSpeed;

    public void Resize(float scale, bool init)
    {
        if (systems == null || init)
        {
            systems = GetComponentsInChildren<ParticleSystem>(true);
            orgStartSize = new float[systems.Length];
            orgStartSpeed = new float[systems.Length];
            for (int i = 0; i < systems.Length; i++)
            {
                orgStartSize[i] = systems[i].startSize;
                orgStartSpeed[i] = systems[i].startSpeed;
            }
        }

        for (int i = 0; i < systems.Length; i++)
        {
            systems[i].startSize = orgStartSize[i] * scale;
            systems[i].startSpeed = orgStartSpeed[i] * scale;
        }
    }
}
