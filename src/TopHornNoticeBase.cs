/*
 * Builds one scrolling broadcast line. Each parameter is either localized or stripped of a
 * badge-level tag, then the broadcast template is formatted and a badge control is placed after
 * each tagged name. A ten-space separator follows every badged parameter, and the formatted text
 * is split on it again to measure where each badge goes. The name label only measures text widths
 * and is made invisible.
 */
using UnityEngine;

/// <summary>
/// Pairs a parameter index with the badge level parsed from it.
/// </summary>
public struct Vipshowmark
{
	public int index;
	public int viplv;
	
	public Vipshowmark(int a, int b)
	{
		index = a;
		viplv = b;
	}
}
public class TopHornNoticeBase : MonoBehaviour {
	/// <summary>
	/// Appended after each badged parameter and used again as the split marker, so both uses must
	/// stay the same string.
	/// </summary>
	public static string stringSeparator = "          ";
	public static string[] stringSeparators = new string[] { stringSeparator };
	public UILabel label;
	public UILabel namelabel;
	public UIVIPCtrl vipCtrl;
	public bool showing = false;
	[HideInInspector]
	public float textWidth;
	public Vector3 moveSpeed = new Vector3(-100, 0, 0);
	
	public void SetInfo(Broadcast info)
	{
		string[] tempparam = new string[info.paramList.Count];
		System.Collections.Generic.List<Vipshowmark> vipshow = new System.Collections.Generic.List<Vipshowmark>();
		for (int i = 0; i < info.paramList.Count; ++i)
		{
			// A tag like "<n>" with at most two characters between the brackets carries the badge
			// level; a tag without a number is treated as plain text.
			int viplv;
			if (info.paramList[i].param.Contains("<") && info.paramList[i].param.Contains(">") && 
			    (info.paramList[i].param.IndexOf(">") - info.paramList[i].param.IndexOf("<")) <= 3 &&
			    int.TryParse(info.paramList[i].param.Split(new char[] { '<', '>' })[1], out viplv))
			{
				if(viplv > 0){
					Vipshowmark a = new Vipshowmark(i, viplv);
					vipshow.Add(a);
					// Keeps only the text before '<'. For example, "Name<5>" becomes "Name" plus
					// the separator, and level 5 is recorded.
					tempparam[i] = info.paramList[i].param.Split(new char[] { '<' })[0] + stringSeparator;
				}
				else
				{
					tempparam[i] = info.paramList[i].param.Split(new char[] { '<' })[0];
				}
			}
			else
			{
				tempparam[i] = info.paramList[i].param;
				// A "$" prefix marks a localization key, and the rest of the string is looked up.
				if(!string.IsNullOrEmpty(tempparam[i]) && tempparam[i].StartsWith("$"))
				{
					string tmpKey = tempparam[i].Substring(1);
					tempparam[i] = StormLocalization.Get(tmpKey);
				}
			}
		}
		string text = string.Empty;
		if (tempparam != null && tempparam.Length > 0)
		{
			try
			{
				// If the template's placeholders and the parameter count do not match, Format
				// throws. The text stays empty and the error is logged.
				text = string.Format(StormLocalization.Get(info.triggerid), tempparam);
			}
			catch(System.Exception e)
			{
				Debug.LogError("小喇叭的客户端与服务器参数个数对不上," + info.triggerid +  " Error:" + e.ToString());
			}
		}
		
		label.text = text;
		float scale = label.transform.localScale.x;
		textWidth = label.printedSize.x * scale;
		showing = true;
		vipCtrl.gameObject.SetActive(vipshow.Count > 0);
		System.Collections.Generic.List<string> numtext = new System.Collections.Generic.List<string>();
		// Splitting on the separator yields the text up to each badge. Blank pieces are dropped.
		string[] ba = label.text.Split(stringSeparators, System.StringSplitOptions.None);
		for(int j = 0; j < ba.Length; ++j){
			if(!ba[j].Equals(" ") && !string.IsNullOrEmpty(ba[j])){
				numtext.Add(ba[j]);
			}
		}
		for(int j = 0; j < vipshow.Count; ++j){
			if(j == 0){
				string b = numtext[j];
				namelabel.text = b;
				float loc = namelabel.printedSize.x*scale;
				// The first badge sits 14 units to the right of the measured first piece.
				vipCtrl.transform.localPosition = new Vector3(loc + 14, -3, 0);
				vipCtrl.SetVIP(vipshow[j].viplv);
			}
			else
			{
				float totalwidth = 0;
				// Later badges sit after the summed widths of every piece up to this one, each
				// plus 45. Example: pieces 100 and 80 wide at scale 1 put the second badge at 270.
				for(int k = 0; k <= j; ++k){
					string b = numtext[k];
					namelabel.text = b;
					totalwidth += namelabel.printedSize.x*scale + 45;
				}
				GameObject go = Instantiate(vipCtrl.gameObject) as GameObject;
				go.GetComponent<UIVIPCtrl>().SetVIP(vipshow[j].viplv);
				go.transform.parent = vipCtrl.transform.parent;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = new Vector3(totalwidth, -3, 0);
			}
		}
		// Fully transparent, so the name label serves only for measuring.
		namelabel.color = new Color(0,0,0,0);
	}
}
