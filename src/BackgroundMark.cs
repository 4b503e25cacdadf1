/*
 * Stores the single background mark for static lookup. When the static flag is set, it draws a
 * large translucent blue plane at the origin in the editor.
 */
using UnityEngine;

public class BackgroundMark : InstanceMark {

    public static bool isVirsualPanelEnalbe = false;

    static BackgroundMark instance;

    public static BackgroundMark GetInstance(){
        return instance;
    }

	void Awake () {
        instance = this;
	}

    void OnDestroy() {
        instance = null;
    }

    void OnDrawGizmos()
    {
        if (isVirsualPanelEnalbe)
        {
            Gizmos.color = new Color(0f, 0f, 0.6f, 0.3f);
            Gizmos.DrawCube(Vector3.zero,new Vector3(3000,0.1f,3000));
        }
    }
}
