/*
 * Sets the render queue on this object's material, its children's materials, or both, whenever the
 * `renderQueue` field changes. Update compares the field with the last value it applied. It writes
 * only on a change, so editing `renderQueue` at runtime takes effect on the next frame.
 */
using UnityEngine;

public class RenderQueueModifier : MonoBehaviour {

    public bool includeChilds;

    public bool includeSelf;

    public int renderQueue = 3000;

    private int curRnederQueue;

    void Update()
    {
        // `curRnederQueue` starts at 0, so the default of 3000 is applied on the first frame. A
        // `renderQueue` of 0 is never applied, because it already equals the stored value.
        if (curRnederQueue != renderQueue)
        {
            if (includeSelf)
            {
                ModifySelf(renderQueue);
            }
            
            if (includeChilds)
            {
                ModifyChilds(renderQueue);
            }
            // This is recorded even when both flags are false. Turning a flag on later does
            // nothing until `renderQueue` changes again.
            curRnederQueue = renderQueue;
        }
    }

    private void ModifySelf(int rq)
    {
        Renderer rd = GetComponent<Renderer>();
        if (rd == null)
        {
            Debug.LogError(string.Format("gameobject [{0}] has no MeshRender", name));
            return;
        }
        // `Renderer.material` gives this renderer its own material instance, so the change does
        // not reach other objects that share the original material.
        rd.material.renderQueue = rq;
    }

    private void ModifyChilds(int rq)
    {
        // `GetComponentsInChildren` also returns this object's own Renderer. With both flags set,
        // that renderer is written twice, with the same value.
        Renderer[] rds = GetComponentsInChildren<Renderer>();
        if (rds.Length == 0)
        {
            Debug.LogError(string.Format("gameobject [{0}] has no childs with MeshRender",name));
            return;
        }

        foreach (Renderer rd in rds)
        {
            rd.material.renderQueue = rq;
        }
    }
}
