/*
 * Keeps the attached GameObject alive across scene loads by marking it in Awake.
 */
using UnityEngine;

public class DontDestoryOnLoad : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
