/*
 * Keeps one instantiated prefab from prefabList, chosen by index in Init, which destroys the
 * previous instance when the index changes. Play restarts the root ParticleSystem, Stop halts it
 * and deactivates the instance, and UpdateLayerWidget hands layerWidget to every
 * ParticleLayerControl below this object.
 */
using UnityEngine;



public class UIParticleEffectList : MonoBehaviour
{
	public UIWidget layerWidget;
	public GameObject[] prefabList;

	private GameObject particleGo;
	private ParticleSystem particleRoot;

	/// <summary>
	/// -1 means nothing is loaded.
	/// </summary>
	private int currentEffect = -1;

	
	public void Init(int effectIndex)
	{
		// Asking again for the loaded index is a no-op; Clear sets the index back to -1, so the
		// same index loads again afterwards.
		if(currentEffect == effectIndex || prefabList == null)
		{
			return;
		}

		if(particleGo != null)
		{
			Clear();
		}

		// Stored before the range check: Init(7) with three prefabs leaves nothing loaded, and a
		// repeated Init(7) returns early.
		currentEffect = effectIndex;
		if(currentEffect < 0 || currentEffect >= prefabList.Length)
		{
			return;
		}

		Load(prefabList[currentEffect]);
		UpdateLayerWidget();
	}

	public void Clear()
	{currentEffect = -1;
		if(particleGo != null)
		{
			GameObject.Destroy(particleGo);
			particleGo = null;
		}

		particleRoot = null;
	}
	#region
	public void Play()
	{
		if(particleGo == null)
		{
			return;
		}

		particleGo.SetActive(true);

		if (null != particleRoot)
		{
			particleRoot.Stop(true);
			particleRoot.Play(true);

			TDDebug.LogUI("play particleGo " + Time.time);
		}
	}

	/// <summary>
	/// Does not destroy an earlier instance; Init calls Clear first.
	/// </summary>
	public void Load(GameObject prefab)
	{
		if(prefab != null)
		{
			particleGo = (GameObject)Instantiate(prefab);
			if(particleGo != null)
			{
				particleGo.transform.parent = gameObject.transform;
				particleGo.transform.localScale = Vector3.one;
				particleGo.transform.localPosition = Vector3.zero;
				particleGo.transform.localRotation = Quaternion.identity;

				// Only the root object's layer is set; children keep the layers from the prefab.
				particleGo.layer = gameObject.layer;

				particleRoot = particleGo.GetComponent<ParticleSystem>();
			}
		}
	}
	#endregion
	public void UpdateLayerWidget()
	{
		if(layerWidget == null)
		{
			return;
		}
		
		var pcs = gameObject.GetComponentsInChildren<ParticleLayerControl>(true);
		if(pcs != null)
		{
			for(int i = 0; i < pcs.Length; ++i)
			{
				pcs[i].dependRenderObj = layerWidget;
			}
		}
	}

	public void Stop()
	{
		if(null != particleRoot)
		{
			particleRoot.Stop(true);
		}

		if(particleGo != null)
		{
			particleGo.SetActive(false);
		}
	}
}
