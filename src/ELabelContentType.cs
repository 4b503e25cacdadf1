using UnityEngine;

/// <summary>
/// Text shows the string as given; Key looks it up as an ID.
/// </summary>
public enum ELabelContentType 
{
	Text = 0,//文本
    Key = 1//ID
}
