/*
 * Base tab whose open and close only show and hide its GameObject; subclasses call these first.
 */
using UnityEngine;

public class UIShopTab : MonoBehaviour
{
    public UIShopTab()
	{
	}
	
	public virtual void OnOpen (params object[] obj)
	{
		gameObject.SetActive (true);
	}
	
	public virtual void OnClose ()
	{
		gameObject.SetActive (false);
	}
}
