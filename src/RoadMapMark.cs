/*
 * Builds a flat ribbon mesh along the inherited curve. CreateMeshVertices samples the curve in
 * this object's local space and places a left/right vertex pair each time roadBlockLength of arc
 * has passed; the list is serialized, so it can be built ahead of play. CreateAndFillMesh turns
 * those pairs into a triangle strip with one texture repeat per block. Init gets the MeshFilter
 * and a transparent material, then fills the mesh. The curve's control points must already be
 * generated before vertices are created, because InterpPath reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using GameResource;

public class RoadMapMark : PathMark {
    public float roadWith = 0;              //路的宽度
    [SerializeField]
    private List<Vector3> meshvertexList = new List<Vector3>();
    public float roadBlockLength = 0;       //路片段长度
    public Texture2D texture = null;        //路的贴图

    private Mesh roadMesh;
    private MeshFilter meshFilter;
    private Material material;

    public void  CreateMeshVertices()
    {
        meshvertexList.Clear();
        //第一个点
        float distance = 0;
        float blockLengh = 0;       //片段长度
        // Curve points are converted to local space, because the mesh's vertices are interpreted
        // relative to this object.
        Vector3 startPoint = transform.worldToLocalMatrix.MultiplyPoint( InterpPath(0) );
        Vector3 preEndPoint = startPoint;
        int iterations = (roadPoints.Length - 1) * RoadMapMark.SAMPLE_NUMBER;
        for (int i = 1; i <= iterations; ++i)
        {
            float t = i / (float)iterations;
            Vector3 endPoint = transform.worldToLocalMatrix.MultiplyPoint( InterpPath(t) );
            float length = Vector3.Distance(preEndPoint, endPoint);
            distance += length;
            blockLengh += length;
            Vector3 leftPoint, rightPoint;
            // A pair is placed each time the accumulated arc length reaches roadBlockLength. A
            // value of 0 places a pair at every sample.
            if (blockLengh >= roadBlockLength)
            {
                if (meshvertexList.Count == 0)
                {
                    // The first pair sits at the start point. Passing the points in reverse flips
                    // the perpendicular, and adding right before left flips it back. The pair
                    // therefore keeps the same side order as the pairs after it.
                    GetVertices(endPoint, startPoint, out leftPoint, out rightPoint);
                    meshvertexList.Add(rightPoint);
                    meshvertexList.Add(leftPoint);
                }
                GetVertices(preEndPoint, endPoint, out leftPoint, out rightPoint);
                meshvertexList.Add(leftPoint);
                meshvertexList.Add(rightPoint);
                blockLengh = 0;
            }
            preEndPoint = endPoint;
        }        
    }

    public void CreateAndFillMesh()
    {
        if (roadMesh == null)
        {
            roadMesh = new Mesh();
            Debug.Log("Create new mesh");
        }
        //清楚之前的mesh
        roadMesh.Clear();
        //设定顶点
        roadMesh.SetVertices(meshvertexList);
        //给mesh添加三角形面
        int trianglesLength = Mathf.Max(0, meshvertexList.Count - 2);
        int[] triangles = new int[trianglesLength * 3];//每三个顶点组成一个三角形
        for (int i = 0; i < trianglesLength; ++i)
        {
            int start = i * 3;
            if ((i & 1) == 0)
            {
                triangles[start]     = i;
                triangles[start + 1] = i + 2;
                triangles[start + 2] = i + 1;
            }
            else
            {
                triangles[start]     = i;
                triangles[start + 1] = i + 1;
                triangles[start + 2] = i + 2;
            }
        }
        Vector2[] meshUv = new Vector2[meshvertexList.Count];
        for (int i = 0; i < meshUv.Length; ++i)
        {
            if ((i & 1) == 0)
            {
                meshUv[i].y = 1;
                // Even vertices lie on the left edge, with v = 1, and odd vertices on the right
                // edge, with v = 0. Integer division makes u the pair index, so vertex 5 gets u =
                // 2 and each block spans one unit of u.
                meshUv[i].x = (i / 2);
            }
            else
            {
                meshUv[i].y = 0;
                meshUv[i].x = (i / 2);
            }
        }
        roadMesh.triangles = triangles;
        roadMesh.uv = meshUv;
        //设置meshFilter
        if (meshFilter != null)
        {
            meshFilter.mesh = roadMesh;
        }
        else
        {
            Debug.LogError("RoadMapMark: meshFilter is null");
        }
    }


    /// <summary>
    /// Both returned vertices sit at end, offset by half of roadWith on either side of the
    /// start-to-end direction. This is the same quadrant logic as GeneratePolygon, but in the x-y
    /// plane. When |dx/dy| is above 50, the offset is applied purely along y.
    /// </summary>
    private void GetVertices(Vector3 start, Vector3 end, out Vector3 vectexA, out Vector3 vectexB)
    {
        vectexA = end;
        vectexB = end;
        end -= start;
        float k = end.x / end.y;
        float sinA = 1 / Mathf.Sqrt(1 + k * k);
        float cosA = k / Mathf.Sqrt(1 + k * k);
        float w = roadWith / 2;
        if (cosA < 0)
        {
            cosA = -cosA;
        }
        if (end.x > 0 && end.y >= 0)
        {
            sinA = -sinA;
        }
        else if (end.x <= 0 && end.y > 0)
        {
            sinA = -sinA;
            cosA = -cosA;
        }
        else if (end.x < 0 && end.y <= 0)
        {
            cosA = -cosA;
        }
        bool isSame = Mathf.Abs(k) > 50;
        if (isSame)
        {
            if (end.x < 0)
            {
                w = -w;
            }
            vectexA.y += w;
            vectexB.y -= w;
        }
        else
        {
            vectexA.x += w * sinA;
            vectexA.y += w * cosA;
            vectexB.x -= w * sinA;
            vectexB.y -= w * cosA;
        }
    }

    public void Init(Texture2D tex)
    {
        meshFilter = GetComponent<MeshFilter>();
        // The material is created only once and reused. Later calls just swap its texture.
        if (material == null)
        {
            MeshRenderer mr = GetComponent<MeshRenderer>();
            material = new Material(Shader.Find("Unlit/Transparent"));
            mr.material = material;
        }
        material.mainTexture = tex;

        CreateAndFillMesh();
    }
}
