/*
 * Static helpers for a Unity game client that uses NGUI-style labels: sorting, interpolation,
 * vector and string parsing, time and number formatting, quality-to-asset-name lookups, Base64 and
 * MD5 helpers, and validation. Most methods are independent, pure functions of their arguments.
 * The exceptions read shared static state: PrintTimeSpend keeps the previous timestamp between
 * calls, GetRandomInt keeps one lazily created generator, and qualityList backs GetQualityColor.
 * The UI helpers open panels through UIPanelManagerGlobal, and ShowGCMessageError routes server
 * error codes into those notice popups. SetActive and IsActive must be used as a pair, because one
 * writes and the other reads the same position offset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

/// <summary>
/// 一些常用的公用函数库
/// </summary>
public static class MUtils
{
    #region 常量定义
    /// <summary>
    /// SetActive moves a Transform this far along local x to hide it, and IsActive reads it as
    /// hidden once x reaches ACTIVE_BASELINE. Because the baseline sits halfway along the offset, a
    /// hidden object is still told apart from a visible one that lies near the origin.
    /// </summary>
    public const float ACTIVE_DISTANCE = 20000f;
    public const float ACTIVE_BASELINE = 10000f;
    #endregion
    /// <summary>
    /// UI层相机
    /// </summary>
    public static Camera _uiCamera = null;

    private static UILogPanel.handlefunc hc;
    public static bool isReconnect = false;
    public static EReconnectType reconnectType = EReconnectType.ReconnectWithLoginUI;

    /// <summary>
    /// Realtime timestamp of the previous PrintTimeSpend call; 0 means it has never been called.
    /// deltaTime holds only that call's elapsed time.
    /// </summary>
    private static float lastTime = 0f;
    private static float deltaTime = 0f;

    #region 品质颜色
    private static Color colorBai = new Color(1f, 1f, 1f);
    private static Color colorLv = new Color(0.05490196f, 0.92941177f, 0f);
    private static Color colorLan = new Color(0f, 0.87058824f, 0.9490196f);
    private static Color colorZi = new Color(0.9882353f, 0.38431373f, 0.92156863f);
    private static Color colorCheng = new Color(1f, 0.49019608f, 0f);
    private static Color colorHong = new Color(0.9882353f, 0.19607843f, 0f);
    private static Color colorJin = new Color(1f, 1f, 0f);
    /// <summary>
    /// Indexed by quality 0 to 7, so index 0 and index 1 both map to white. GetQualityColor falls
    /// back to index 0 for any index outside the array.
    /// </summary>
    private static Color[] qualityList = { colorBai, colorBai, colorLv, colorLan, colorZi, colorCheng, colorHong, colorJin };
    #endregion

    /// <summary>
    /// 打印距上次调用的耗时（超过0.01秒才输出）
    /// </summary>
    public static void PrintTimeSpend(string msg)
    {
        // The first call only records the time. Later calls log the gap when it exceeds 0.01 s, so
        // bracketing a block with two calls times that block. realtimeSinceStartup ignores
        // Time.timeScale.
        if (lastTime != 0f)
        {
            deltaTime = Time.realtimeSinceStartup - lastTime;
            if (deltaTime > 0.01f)
            {
                Debug.Log(msg + " TimeSpend:" + deltaTime);
            }
        }
        lastTime = Time.realtimeSinceStartup;
    }

    #region sort
    /// <summary>
    /// 快速排序
    /// </summary>
    public static void QuickSort<T>(List<T> array, int left, int right) where T : IComparable 
    {
        // Sorts the inclusive range left..right in ascending CompareTo order. Sorting a whole list
        // takes QuickSort(list, 0, list.Count - 1). A range of zero or one element returns at
        // once.
        if (left < right)
        {
            int middle = GetMiddleFroQuickSort(array, left, right);
            QuickSort(array, left, middle - 1);
            QuickSort(array, middle + 1, right);
        }
    }

    /// <summary>
    /// Hole-filling partition that uses array[left] as the pivot. Elements smaller than the pivot
    /// move to its left and larger ones to its right. An element equal to the pivot can end up on
    /// either side. The returned index is the pivot's final position.
    /// </summary>
    public static int GetMiddleFroQuickSort<T>(List<T> array, int left, int right) where T : IComparable
    {
        T pivot;

        pivot = array[left];
        while (left < right)
        {
            // Scans from the right past elements greater than the pivot. The first element that is
            // not greater is then moved into the hole at left.
            while (left < right && pivot.CompareTo(array[right]) < 0)
                right--;
            if (left < right)
            {
                array[left] = array[right];
                left++;
            }

            while (left < right && pivot.CompareTo(array[left]) > 0)
                left++;
            if (left < right)
            {
                array[right] = array[left];
                right--;
            }

            // The pivot is written back into the current hole on every pass, so when the loop
            // stops at left == right it sits at its final slot.
            array[left] = pivot;
        }
        return left;
    }
    #endregion

    /// <summary>
    /// 获取UI2的相机
    /// </summary>
    /// <returns></returns>
    public static Camera GetUICamera()
    {
        if (null == _uiCamera)
        {
        }
        return _uiCamera;
    }

    /// <summary>
    /// 设置UILabel内容
    /// </summary>    
    [Obsolete("Please Set localized text immediately, we dont need this function at all")]
    public static void SetLableLocalize(UILabel p_label, string p_text, ELabelContentType p_type)
    {
        if (p_label != null)
        {
            // Any UILocalize component is removed before the text is set, so it cannot overwrite
            // the text assigned here. GameObject.Destroy takes effect at the end of the frame.
            UILocalize temp_compont = p_label.gameObject.GetComponent<UILocalize>();
            if (temp_compont != null)
            {
                GameObject.Destroy(temp_compont);
            }

            if (p_type == ELabelContentType.Key)
            {
                // With ELabelContentType.Key, p_text is a localization key and is replaced by its
                // localized string. Any other type writes p_text as is.
                p_text = StormLocalization.Get(p_text);
            }

            p_label.text = p_text;
        }
    }
    [Obsolete("Please Set localized text immediately, we dont need this function at all")]
    public static void SetLableLocalize(UILabel p_label, string p_text)
    {
        SetLableLocalize(p_label, p_text, ELabelContentType.Key);
    }

    #region 随机函数
    /// <summary>
    /// Created on first use and then shared by every GetRandomInt call. The seed is
    /// DateTime.Now.Second, so only 60 seeds are possible.
    /// </summary>
    private static System.Random rand = null;
    public static int GetRandomInt(int min, int max)
    {
        if (null == rand)
        {
            rand = new System.Random(System.DateTime.Now.Second);
        }
        // System.Random.Next excludes max, so GetRandomInt(1, 4) returns 1, 2 or 3. A min greater
        // than max throws ArgumentOutOfRangeException.
        return rand.Next(min, max);
    }
    #endregion

    /// <summary>
    /// 在曲线图中找到一个与X对应的Y值
    /// </summary> 
    /// <param name="x">对应坐标点</param>
    /// <param name="xArray">曲线图的X坐标</param>
    /// <param name="yArray">曲线图的Y坐标</param>
    /// <returns>x对应的Y值</returns>
    public static float Lerp(float x, float[] xArray, float[] yArray)
    {
        // xArray must be in ascending order and yArray must have at least as many entries. Values
        // of x outside the x range are clamped to the first or last y value.
        if (x <= xArray[0])
        {
            return yArray[0];
        }
        if (x >= xArray[xArray.Length - 1])
        {
            return yArray[yArray.Length - 1];
        }
        for (int i = 0; i < xArray.Length - 1; i++)
        {
            // Example: xArray {0, 10, 20}, yArray {0, 100, 400}, x = 15. The second segment
            // matches with percent 0.5, so the result is 250.
            if (xArray[i] <= x && x <= xArray[i + 1])
            {
                float distance = xArray[i + 1] - xArray[i];
                // When two neighbouring x values are equal the segment has zero width. Percent is
                // then forced to 0 to avoid dividing by zero, and the segment's first y is
                // returned.
                float percent = distance <= Mathf.Epsilon ? 0 : (x - xArray[i]) / distance;
                return Mathf.Lerp(yArray[i], yArray[i + 1], percent);
            }
        }
        return yArray[0];
    }
    /// <summary>
    /// 反回两个向量，反向量所需要的Y方向旋转角
    /// </summary>
    /// <param name="from">向量1</param>
    /// <param name="to">向量2</param>
    /// <returns>旋转角度</returns>
    public static float RotationAngleByAxisY(Vector3 from, Vector3 to)
    {
        // Vector3.Angle only gives 0 to 180 degrees, so the side test below extends the result to
        // the range 0 to 360.
        float angle = Vector3.Angle(from, to);
        // This vector is `from` turned 90 degrees in the XZ plane. Its y is 0, so the sign of the
        // dot product tells which side of `from` the vector `to` lies on. Example: from (1,0,0)
        // and to (0,0,-1) give angle 90 and dot -1, so the result is 270.
        Vector3 vectorRotationMatrixDefault = new Vector3(-from.z, 0f, from.x);
        if (Vector3.Dot(to, vectorRotationMatrixDefault) < 0)
        {
            angle = 360f - angle;
        }
        return angle;
    }
    /// <summary>
    /// 把原点绕Y轴正向旋转某个角度
    /// </summary>
    /// <param name="origin">原始点</param>
    /// <param name="rotationAngle">绕Y轴正向旋转的角度</param>
    /// <returns>旋转后的点</returns>
    public static Vector3 RotateCounterClockwise(Vector3 origin, float rotationAngle)
    {
        // Applies a standard 2D rotation to x and z and leaves y unchanged. Example: (1,0,0)
        // rotated by 90 becomes about (0,0,1).
        float radian = rotationAngle * Mathf.PI / 180f;
        float sinA = Mathf.Sin(radian);
        float cosA = Mathf.Cos(radian);
        float x = origin.x * cosA - origin.z * sinA;
        float z = origin.z * cosA + origin.x * sinA;
        origin.x = x;
        origin.z = z;
        return origin;
    }
    #region 字符串转Vector3/Vector2

    public static Vector3 GetVector3FromCombStr(string combStr)
    {
        Vector3 position = Vector3.zero;
        string[] pos;
        string[] replaceSymbolList = { ",", "，" };
        // Accepts forms such as "(1, 2, 3)" or "1，2，3". Spaces and parentheses are stripped and
        // the full-width comma becomes ',' before splitting. Fewer than three parts throws
        // IndexOutOfRangeException, and a non-numeric part makes float.Parse throw. float.Parse
        // uses the current culture.
        pos = combStr.Replace(" ", string.Empty).
       Replace("(", string.Empty).
       Replace(")", string.Empty).
       Replace(replaceSymbolList[1], replaceSymbolList[0]).Split(',');
        position.x = float.Parse(pos[0]);
        position.y = float.Parse(pos[1]);
        position.z = float.Parse(pos[2]);
        return position;
    }

    public static Vector2 GetVector2FromCombStr(string combStr)
    {
        Vector2 position = Vector3.zero;
        string[] pos;
        // Null or empty input returns (0,0) instead of throwing. Other input is cleaned like the
        // Vector3 version and also accepts full-width parentheses; it must still hold two numeric
        // parts.
        if (combStr != null && combStr != string.Empty)
        {
            string[] replaceSymbolList = { "，", ",", " " }; //中文逗號和英文逗號
            pos = combStr.Replace("）", string.Empty).
                Replace("（", string.Empty).
                Replace(" ", string.Empty).Replace("(", string.Empty).
                Replace(")", string.Empty).
                Replace(replaceSymbolList[0], replaceSymbolList[1]).
                Replace(replaceSymbolList[2], string.Empty).Split(',');

            position.x = float.Parse(pos[0]);
            position.y = float.Parse(pos[1]);
        }

        return position;
    }
    #endregion

    #region 时间显示

    public static string GetTimeDesc(int createtime)
    {
        // GetServerTime is divided by 1000, so it is treated as milliseconds. createtime must
        // therefore be in seconds.
        int timeNow = (int)(SystemDataCenter.GetServerTime() / 1000);

        int timeBetween = timeNow - createtime;

        int Min = 60;

        int Hou = 60 * Min;

        int Day = 24 * Hou;

        string timeDisplay = string.Empty;

        // The largest unit that fits is used and the count is truncated. Example: 90000 s gives
        // MAIL_TIME_DAY with 1, and 7199 s gives MAIL_TIME_HOUR with 1. Anything under a minute,
        // including a negative gap, shows MAIL_TIME_SECOND.
        if (timeBetween >= Day)
        {
            timeDisplay = string.Format(StormLocalization.Get("MAIL_TIME_DAY"), timeBetween / Day);
        }
        else if (timeBetween < Day && timeBetween >= Hou)
        {
            timeDisplay = string.Format(StormLocalization.Get("MAIL_TIME_HOUR"), timeBetween / Hou);
        }
        else if (timeBetween < Hou && timeBetween >= Min)
        {
            timeDisplay = string.Format(StormLocalization.Get("MAIL_TIME_MINUTE"), timeBetween / Min);
        }
        else
        {
            timeDisplay = StormLocalization.Get("MAIL_TIME_SECOND");
        }

        return timeDisplay;
    }

    /// <summary>
    /// 把时间转换成20:20:20 (Second)的格式
    /// </summary>
    /// <param name="t">时间（秒）</param>
    public static string GetTimeString(float t)
    {
        // Fractional seconds are truncated and hours do not wrap at 24. Example: 3725 gives
        // "01:02:05" and 90000 gives "25:00:00".
        int timer = (int)t;
        int hour = timer / 3600;
        int min = (timer - hour * 3600) / 60;
        string lableText = string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", timer % 60);
        return lableText;
    }
    /// <summary>
    /// 将支援事件转换为 分:秒 的时间格式
    /// </summary>
    /// <param name="t">时间（秒）</param>
    public static string GetMinuteSecondString(float t)
    {
        int timer = (int)t;
        // Minutes are not capped at 60. Example: 125 gives "02:05" and 3700 gives "61:40".
        int min = timer / 60;
        int sec = timer % 60;
        string time = string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", sec);
        return time;
    }

    /// <summary>
    /// 把时间转换成20142012 07:12:08
    /// </summary>
    /// <param name="t"></param>
    /// <returns></returns>
    public static string GetDateTimeString(long t)
    {
        // new DateTime(long) reads t as .NET ticks (100 ns units counted from year 1), not as a
        // Unix timestamp.
        DateTime dt = new DateTime(t);
        string lableText =
             string.Format("{0:D4}", dt.Year) + StormLocalization.Get("CommonLabel_Year") +
        string.Format("{0:D2}", dt.Month) + StormLocalization.Get("CommonLabel_Month") +
        string.Format("{0:D2}", dt.Day) + StormLocalization.Get("CommonLabel_day") +
        string.Format("{0:D2}", dt.Hour) + ":" + string.Format("{0:D2}", dt.Minute) + ":" + string.Format("{0:D2}", dt.Second);

        return lableText;
    }
    public static string GetTime(long timeStamp)
    {
        // The epoch is converted with the current time zone first, so the result is local time.
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        // timeStamp is in milliseconds, and 10000 ticks make one millisecond.
        TimeSpan toNow = new TimeSpan(timeStamp * 10000);
        dtStart = dtStart.Add(toNow);
        string lableText =
         string.Format("{0:D4}", dtStart.Year) + StormLocalization.Get("CommonLabel_Year") +
        string.Format("{0:D2}", dtStart.Month) + StormLocalization.Get("CommonLabel_Month") +
        string.Format("{0:D2}", dtStart.Day) + StormLocalization.Get("CommonLabel_day") +
        string.Format("{0:D2}", dtStart.Hour) + ":" + string.Format("{0:D2}", dtStart.Minute) + ":" + string.Format("{0:D2}", dtStart.Second);

        return lableText;
    }
    public static DateTime GetDateTimeByJAVALong(long javaTime)
    {
        DateTime dtStart = new DateTime(1970, 1, 1);
        DateTime localTime = dtStart.ToLocalTime();
        long localTicks = localTime.Ticks;
        // The local-time epoch's ticks are added to the milliseconds converted to ticks, which
        // gives a local DateTime for a Unix millisecond timestamp.
        long destJavaTime = 10000L * javaTime + localTicks;

        DateTime destTime = new DateTime(destJavaTime);
        return destTime;
    }

    #endregion

    #region 百分比显示

    /// <summary>
    /// 获取百分比的字符串
    /// </summary>
    /// <param name="up"></param>
    /// <param name="under"></param>
    /// <returns></returns>
    public static string GetPercentString(int up, float under)
    {
        // The quotient is printed with two decimals and is not multiplied by 100. Example: up 25
        // and under 100 give "0.25%". A zero `under` does not throw, because float division gives
        // Infinity or NaN.
        return string.Format("{0:N2}", up / under) + "%";
    }

    public static string GetPercentString(float up, float under)
    {
        return string.Format("{0:N2}", up / under) + "%";
    }

    /// <summary>
    /// 获取百分比的字符串
    /// </summary>
    /// <param name="up"></param>
    /// <returns></returns>
    public static string GetPercentString(float up)
    {
        // The value is divided by 100 and shown with one decimal. Example: 1234 gives "12.3%".
        return string.Format("{0:N1}", up / 100f) + "%";
    }

    #endregion

    #region GameObject工具类

    /// <summary>
    /// 设置所有子孙层的层次
    /// </summary>
    /// <param name="parent"></param>
    /// <param name="layer"></param>
    public static void SetAllChildLayer(Transform parent, int layer)
    {
        // The layer is set on parent and then on every descendant, recursing depth first.
        parent.gameObject.layer = layer;
        foreach (Transform child in parent)
            SetAllChildLayer(child, layer);
    }

    /// <summary>
    /// 遍历游戏物体下的各级子物体
    /// </summary>
    /// <param name="root"></param>
    /// <param name="visitFunc"></param>
    public static void TraverseGameObjectTree(GameObject root, Action<GameObject> visitFunc)
    {
        // A null visitFunc is skipped, but the recursion still walks the whole tree. root itself
        // is visited before its children.
        if (visitFunc != null)
            visitFunc(root);
        foreach (Transform child in root.transform)
        {
            TraverseGameObjectTree(child.gameObject, visitFunc);
        }
    }
    #endregion

    #region List random

    //high performance list random
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            int swapIndex = UnityEngine.Random.Range(0, list.Count);
            T tmp = list[i];
            list[i] = list[swapIndex];
            list[swapIndex] = tmp;
        }
    }

    #endregion
    #region linq replace

    public static T GetComponentInChildren<T>(GameObject parent) where T : Component
    {
        // Only direct children are checked, in child index order. The parent and grandchildren are
        // not, unlike Unity's own GetComponentInChildren. Returns null when no child has the
        // component.
        for (int i = 0; i < parent.transform.childCount; ++i)
        {
            Transform tChild = parent.transform.GetChild(i);
            T findComponent = tChild.gameObject.GetComponent<T>();
            if (findComponent != null)
            {
                return findComponent;
            }
        }
        return null;
    }

    /// <summary>
    /// Evaluated lazily: predicate runs only as the result is enumerated, and again on each new
    /// enumeration.
    /// </summary>
    public static IEnumerable<TSource> Where<TSource>(IEnumerable<TSource> source, Func<TSource, bool> predicate)
    {
        foreach (var obj in source)
        {
            if (predicate(obj))
                yield return obj;
        }
    }

    /// <summary>
    /// An empty source returns default(TSource), which is null for reference types and 0 for
    /// numbers.
    /// </summary>
    public static TSource FirstOrDefault<TSource>(IEnumerable<TSource> source)
    {
        foreach (var obj in source)
        {
            return obj;
        }

        return default(TSource);
    }


    public static TSource Max<TSource>(IEnumerable<TSource> source) where TSource : IComparable
    {
        // The `first` flag makes the first element the seed, so CompareTo is never called on the
        // default value. An empty source returns default(TSource). When several elements are
        // equally largest, the earliest one is kept.
        bool first = true;
        TSource val = default(TSource);
        foreach (TSource obj in source)
        {
            if (first || val.CompareTo(obj) < 0)
                val = obj;

            first = false;
        }

        return val;
    }

    public static TSource Min<TSource>(IEnumerable<TSource> source) where TSource : IComparable
    {
        bool first = true;
        TSource val = default(TSource);
        foreach (TSource obj in source)
        {
            // Mirror of Max: a later element replaces the current one only when it is strictly
            // smaller, so the earliest of equal minimums is kept.
            if (first || val.CompareTo(obj) > 0)
                val = obj;

            first = false;
        }

        return val;
    }

    /// <summary>
    /// Lazy: `second` is not touched until every item of `first` has been yielded.
    /// </summary>
    public static IEnumerable<TSource> Concat<TSource>(IEnumerable<TSource> first, IEnumerable<TSource> second)
    {
        foreach (var item in first)
        {
            yield return item;
        }

        foreach (var item in second)
        {
            yield return item;
        }
    }
    #endregion

    #region EncodeBase64

    /// <summary>
    /// 将字符串编码为base64字符
    /// </summary>
    public static string EncodeBase64(Encoding encode, string source)
    {
        // GetBytes runs outside the try, so its exceptions (for example a null source) still reach
        // the caller. A failure inside the try returns the original string instead of Base64.
        byte[] bytes = encode.GetBytes(source);
        try
        {
            return Convert.ToBase64String(bytes);
        }
        catch
        {
            return source;
        }
    }

    public static string EncodeBase64(string source)
    {
        return EncodeBase64(Encoding.UTF8, source);
    }

    /// <summary>
    /// 将base64字符解码为UTF-8编码
    /// </summary>
    public static string DecodeBase64(Encoding encode, string result)
    {
        string decode = string.Empty;
        // result must be valid Base64. Convert.FromBase64String throws FormatException for other
        // input before the guarded block is reached, and only the byte-to-string step falls back
        // to returning result.
        byte[] bytes = Convert.FromBase64String(result);
        try
        {
            decode = encode.GetString(bytes);
        }
        catch
        {
            decode = result;
        }

        return decode;
    }

    public static string DecodeBase64(string result)
    {
        return DecodeBase64(Encoding.UTF8, result);
    }
    #endregion

    /// <summary>
    /// Gizmos calls only draw when made from OnDrawGizmos or OnDrawGizmosSelected. The circle lies
    /// in the XZ plane around center and is built from segments of one degree.
    /// </summary>
    public static void DrawRound(Vector3 center, float r)
    {
        Vector3 start = Vector3.zero;
        Vector3 end = Vector3.zero;

        for (float i = 0; i < Mathf.PI * 2; i += Mathf.Deg2Rad)
        {
            float x = r * Mathf.Cos(i);
            float y = r * Mathf.Sin(i);
            Vector3 point = new Vector3(x, 0, y);

            // The very first point has no predecessor to draw from, so it is stored in `end`, and
            // the final line closes the loop back to it.
            if (i == 0)
            {
                end = point;
            }
            else
            {
                Gizmos.DrawLine(start + center, point + center);
            }

            start = point;
        }

        Gizmos.DrawLine(end + center, start + center);
    }

    public static Color GetQualityColor(int quality)
    {
        if (quality < 0 || quality >= qualityList.Length)
        {
            return qualityList[0];
        }
        return qualityList[quality];
    }

    /// <summary>
    /// Returns bracketed hex colour tags for label markup, matching the qualityList colours index
    /// by index. Out-of-range values fall back to white.
    /// </summary>
    public static string GetHeroQualityColor(int quality)
    {
        string[] colorStr = { "[ffffff]", "[ffffff]", "[0eed00]", "[00def2]", "[fc62eb]", "[ff7d00]", "[fc3200]", "[ffff00]" };
        if (quality < 0 || quality >= colorStr.Length)
        {
            return colorStr[0];
        }
        return colorStr[quality];
    }
    public static string GetItemQualityColor(int quality)
    {
        return GetHeroQualityColor(quality);
    }
    public static string GetQualityBgName(int quality, bool isGoldPurple = false)
    {
        // The gold-purple variant applies only at quality 4. For any other quality the flag is
        // ignored. The fragment and card variants below behave differently and return their
        // gold-purple asset whatever the quality is.
        if (isGoldPurple && quality == 4)
        {
            return "BG_kuang_4_1";
        }

        string[] bgName =
        {
            "kuang_empty",
            "BG_kuang_1",
            "BG_kuang_2",
            "BG_kuang_3",
            "BG_kuang_4",
            "BG_kuang_5",
            "BG_kuang_6",
            "BG_kuang_7"
        };

        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }

    public static string GetGradeChineseStr(int quality)
    {
        string[] bgName =
        {
            "Grade_Color_Null",
            "Grade_Color_White",
            "Grade_Color_Green",
            "Grade_Color_Blue",
            "Grade_Color_Purple",
            "Grade_Color_Orange",
            "Grade_Color_Red",
            "Grade_Color_Gold"
        };

        if (quality < 0 || quality >= bgName.Length)
        {
            // Each entry is a localization key, so the returned text is the localized grade name.
            // Out-of-range values fall back to the Grade_Color_Null key.
            return StormLocalization.Get(bgName[0]);
        }

        return StormLocalization.Get(bgName[quality]);
    }

    public static string GetHeroCardQualityFrame(int quality)
    {
        string[] FrameName =
        {
            "BG_SCard_1",
            "BG_SCard_1",
            "BG_SCard_2",
            "BG_SCard_3",
            "BG_SCard_4",
            "BG_SCard_5",
            "BG_SCard_6",
            "BG_SCard_7"
        };

        if (quality < 0 || quality >= FrameName.Length)
        {
            return FrameName[0];
        }
        return FrameName[quality];
    }

    public static string GetFragmentQualityBgName(int quality, bool isGoldPurple = false)
    {
        // When the flag is set it overrides quality entirely, so any quality returns the same
        // asset name.
        if (isGoldPurple)
        {
            return "BG_kuang_piece_4_1";
        }

        string[] bgName =
        {
            "BG_kuang_piece_1",
            "BG_kuang_piece_1",
            "BG_kuang_piece_2",
            "BG_kuang_piece_3",
            "BG_kuang_piece_4",
            "BG_kuang_piece_5",
            "BG_kuang_piece_6",
            "BG_kuang_piece_7"
        };

        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }


    public static string GetCardQualityBgName(int quality, bool isGoldPurple = false)
    {
        if (isGoldPurple)
        {
            return "BG_SCard_4_1";
        }

        string[] bgName =
        {
            "kuang_empty",
            "BG_SCard_1",
            "BG_SCard_2",
            "BG_SCard_3",
            "BG_SCard_4",
            "BG_SCard_5",
            "BG_SCard_6",
            "BG_SCard_7"

        };

        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }
    public static string GetCardFragmentQualityBgName(int quality)
    {
        string[] bgName =
        {
            "kuang_empty",
            "BG_SCard_1_S",
            "BG_SCard_2_S",
            "BG_SCard_3_S",
            "BG_SCard_4_S",
            "BG_SCard_5_S",
            "BG_SCard_6_S",
            "BG_SCard_7_S"
        };

        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }

    public static string GetQualityBarName(int quality)
    {
        // This table only covers qualities 0 to 5, unlike the eight-entry tables above. Example:
        // quality 6 falls back to "Card_up_1".
        string[] barName = { "Card_up_1", "Card_up_1", "Card_up_2", "Card_up_3", "Card_up_4", "Card_up_5" };
        if (quality < 0 || quality >= barName.Length)
        {
            return barName[0];
        }

        return barName[quality];
    }
    public static string GetQualityBorderName(int quality)
    {
        string[] bgName = { "Bg_kong_1", "Bg_kong_1", "Bg_kong_2", "Bg_kong_3", "Bg_kong_4", "Bg_kong_5" };
        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }

    public static int GetHeroBigQualityBorderID(int quality, bool isGoldPurple)
    {
        // The flag overrides quality. Otherwise qualities 0 to 2 share one ID, and out-of-range
        // values fall back to the first entry.
        if (isGoldPurple)
        {
            return 9800205;
        }
        int[] bgName = { 9800202, 9800202, 9800202, 9800203, 9800204, 9800206, 9800207, 9800208 };
        if (quality < 0 || quality >= bgName.Length)
        {
            return bgName[0];
        }

        return bgName[quality];
    }
    public static string GetHeroTypeIconName(int nType)
    {
        // Types 0 and 1 share the attack icon. Any other value outside 0 to 3 also falls back to
        // it.
        string[] iconName = { "BZ_TY_attack", "BZ_TY_attack", "BZ_TY_defense", "BZ_TY_aid" };
        if (nType < 0 || nType >= iconName.Length)
        {
            return iconName[0];
        }
        return iconName[nType];

    }

    public static string GetBeastMarkName(int grade)
    {
        string[] iconName = { "bg_GodBeast_2", "bg_GodBeast_2", "bg_GodBeast_2", "bg_GodBeast_3", "bg_GodBeast_4", "bg_GodBeast_5", "bg_GodBeast_6" };
        if (grade < 0 || grade >= iconName.Length)
        {
            return iconName[0];
        }
        return iconName[grade];

    }

    /// <summary>
    /// 获取螭兽阶星的名称
    /// </summary>
    /// <param name="order">星级</param>
    /// <returns></returns>
    public static string GetBeastOrderSpriteName(int order)
    {
        // Order 0 and every out-of-range order return an empty sprite name.
        string[] iconName = {
            String.Empty,
            "beast_jie_01",
            "beast_jie_02",
            "beast_jie_03"
        };
        if (order < 0 || order >= iconName.Length)
        {
            return iconName[0];
        }
        return iconName[order];
    }

    public static string GetHeroTypeName(int nType)
    {
        // The key is built by appending the number, for example 2 gives "HeroTypePromptName2".
        // Only types 1 to 3 return the text; any other value returns an empty string.
        string typeName = StormLocalization.Get("HeroTypePromptName" + nType);
        if (nType <= 0 || nType > 3)
        {
            return string.Empty;
        }
        return typeName;

    }

    public static string GetHeroTypeContent(int nType)
    {
        // The same rule as GetHeroTypeName applies, using keys of the form "HeroTypePromptText"
        // plus the number.
        string typeContent = StormLocalization.Get("HeroTypePromptText" + nType);
        if (nType <= 0 || nType > 3)
        {
            return string.Empty;
        }
        return typeContent;
    }

    public static bool IsEquip(EmEquipPosition type)
    {
        if (type == EmEquipPosition.WUQI || type == EmEquipPosition.TOUKUI || type == EmEquipPosition.KAIJIA
            || type == EmEquipPosition.XIEZI)
        {
            return true;
        }
        return false;
    }

    public static bool IsOrnament(EmEquipPosition type)
    {
        if (type == EmEquipPosition.HUFU || type == EmEquipPosition.FABAO || type == EmEquipPosition.JINGYANSHIPING)
        {
            return true;
        }
        return false;
    }

    public static bool HaveWifi()
    {
        // Only ReachableViaLocalAreaNetwork counts, so a carrier data connection returns false
        // here while HaveNetwork returns true.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        return false;
    }
    public static bool HaveNetwork()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            return true;
        }
        return false;
    }
    #region 弹提示窗

    /// <summary>
    /// 弹出一个提示窗口
    /// </summary>
    /// <param name="info">提示窗口的提示</param>
    /// <param name="HandleObj">系统弹窗的操作对象</param>
    /// <param name="okfunc">确定按钮调用的方法</param>
    /// <param name="cancelfunc">取消按钮调用的方法</param>
    public static void ShowNotice(string info, GameObject HandleObj, string OkFuncName = "", string CancelFuncName = "", string okbtnText = "", string cancelText = "")
    {
        // OkFuncName and CancelFuncName are method names handed to UILogPanel together with
        // HandleObj, so the panel calls back by name and not by delegate. The four-argument calls
        // in ShowGCMessageError resolve to this overload.
        UIPanelManagerGlobal.GetInstance().OpenPanel("UILogPanel", info, HandleObj, OkFuncName, CancelFuncName, okbtnText, cancelText);
    }

    public static void ShowNotice(string info, UILogPanel.handlefunc okfunc, UILogPanel.handlefunc cancelfunc)
    {
        // The click handlers are attached after the panel has opened, through SetClickFunc. A null
        // cancelfunc passes null for the cancel handler.
        UILogPanel ul = (UIPanelManagerGlobal.GetInstance().OpenPanel("UILogPanel", info, null, null, null)) as UILogPanel;
        ul.SetClickFunc(okfunc, cancelfunc);
    }

    public static void ShowNotice(string info, UILogPanel.handlefunc okfunc = null)
    {
        // A call with only the info string binds to this overload, because the GameObject overload
        // needs a second argument.
        ShowNoticeWithoutCancel(info, okfunc);
    }

    public static void ShowNoticeWithoutCancel(string info, UILogPanel.handlefunc okfunc = null)
    {
        // SetClickFunc receives a null cancel handler, so only okfunc is attached.
        UILogPanel ul = (UIPanelManagerGlobal.GetInstance().OpenPanel("UILogPanel", info, null, string.Empty, string.Empty)) as UILogPanel;
        ul.SetClickFunc(okfunc, null);
    }

    #endregion

    /// <summary>
    /// 格式化数字，
    /// 万以上： 1.2万
    /// 亿以上： 1.23亿 ，小数点两位，直接丢弃，不会四舍五入
    /// 参考上面的例子。
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string FormatNumber(long number)
    {
        // Values below 100000 are shown in full. Larger ones are truncated to one or two decimals,
        // never rounded, and put into the "wan" or "yi" localized format.
        if (number < 100000)
        {
            return number.ToString();
        }
        else if (number < 1000000)
        {
            // Example: 123456 becomes 123 after integer division, then 12.3, so the "wan" format
            // receives "12.3".
            number = number / 1000;
            return string.Format(StormLocalization.Get("wan"), ((number * 1.0f / 10).ToString("G")));
        }
        else if (number < 100000000)
        {
            // Example: 5678901 divided by 10000 gives 567 with no decimals.
            return string.Format(StormLocalization.Get("wan"), number / 10000);
        }
        else if (number < 1000000000)
        {
            // Example: 123456789 becomes 123 and then 1.23 in the "yi" format. 1234567890 takes
            // the next branch and becomes 12.3.
            number = number / 1000000;
            return string.Format(StormLocalization.Get("yi"), ((number * 1.0f / 100).ToString("G")));
        }
        else if (number < 10000000000)
        {
            number = number / 10000000;
            return string.Format(StormLocalization.Get("yi"), ((number * 1.0f / 10).ToString("G")));
        }
        else
        {
            // From 10^10 up only the whole count is shown. Example: 25000000000 gives 250.
            return string.Format(StormLocalization.Get("yi"), number / 100000000);
        }
    }

    /// <summary>
    /// 格式化数字，
    /// 1 万以上： 1.2万
    /// 亿以上： 1.23亿
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public static string FormatNumberless(long number)
    {
        // Same steps as FormatNumber except that the "wan" form starts at 10000. Example: 12345
        // becomes 12 and then 1.2.
        if (number < 10000)
        {
            return number.ToString();
        }
        else if (number < 100000)
        {
            number = number / 1000;
            return string.Format(StormLocalization.Get("wan"), ((number * 1.0f / 10).ToString("G")));
        }
        else if (number < 1000000)
        {
            number = number / 1000;
            return string.Format(StormLocalization.Get("wan"), ((number * 1.0f / 10).ToString("G")));
        }
        else if (number < 100000000)
        {
            return string.Format(StormLocalization.Get("wan"), number / 10000);
        }
        else if (number < 1000000000)
        {
            number = number / 1000000;
            return string.Format(StormLocalization.Get("yi"), ((number * 1.0f / 100).ToString("G")));
        }
        else if (number < 10000000000)
        {
            number = number / 10000000;
            return string.Format(StormLocalization.Get("yi"), ((number * 1.0f / 10).ToString("G")));
        }
        else
        {
            return string.Format(StormLocalization.Get("yi"), number / 100000000);
        }
    }

    #region 通信处理函数

    /// <summary>
    /// GC消息返回处理
    /// feedback=主消息的自增序列mainmid + 子消息的自增序列submid*10
    /// </summary>
    /// <param name="feedback">错误消息代号</param>
    /// <returns>ture成功</returns>
    public static bool ShowGCMessageError(int feedback)
    {
        // Feedback 1000 returns false with no popup. Every other code hides the force-input panel,
        // shows a notice and returns true, so true here means an error was reported.
        if (feedback == 1000)
        {
            return false;
        }
        else
        {
            ForceInputPanel.ShowForceInputPanel(false, null);
            // The error text comes from the ErrorTemplateVO table. A code missing from that table
            // is logged and shown as the Server_ErrorCode text followed by the number.
            ErrorTemplateVO vo = ErrorTemplateVODataCenter.GetTemplateVO(feedback, true);
            TDDebug.LogNet("feedback=" + feedback, DebugLevel.Info);

            if (vo != null)
            {
                if (-1087 == feedback)
                {
                    // For these three codes the OK button calls "SendMessageCallReturnTOLogin" on
                    // Main's GameObject.
                    ShowNotice(vo.display, Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin", string.Empty);
                }
                else if (-1098 == feedback)
                {
                    ShowNotice(vo.display, Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin", string.Empty);
                }
                else if (-1428 == feedback)
                {
                    ShowNotice(vo.display, Main.GetInstance().gameObject, "SendMessageCallReturnTOLogin", string.Empty);
                }
                else if (-1038 == feedback)
                {
                    // The cached chip list is cleared before CG_Get_OrnamentsChipList is sent, so
                    // the cache holds no entries until the new list arrives.
                    ShowNotice(vo.display, null, string.Empty, string.Empty); OrnamentDataCenter.ornamentsChipLst.Clear();
                    OrnamentCGMessage.CG_Get_OrnamentsChipList();
                }
                else if (-1279 == feedback)
                {
                    // This code shows a fixed localized message instead of vo.display, and OK
                    // calls "ReturnToCityScene" on Main's GameObject.
                    ShowNotice(StormLocalization.Get("Club_You_Exited_Club"), Main.GetInstance().gameObject, "ReturnToCityScene", string.Empty);
                }
                else if (-1216 == feedback)
                {
                    //战盟获取的申请状态，发现后台已经处理了，需要刷新界面
                    ShowNotice(vo.display, null, string.Empty, string.Empty); UIPanelManagerMainCity.GetInstance().ClosePanel("ClubAddUIPanel");
                }
                else if(-1493 == feedback)
                {
                    // The delegate overload is used here so that OK closes the exchange panel
                    // directly.
                    ShowNotice(vo.display, ()=> { UIPanelManagerMainCity.GetInstance().ClosePanel("OperationActivityExchangePanel"); }, null);
                }
                else if (-1476 == feedback || -1477 == feedback || -1478 == feedback|| -1481 == feedback|| -1482 == feedback)
                {
                    //玩家或宝库已经刷新了，重新获取玩家
                    ShowNotice(vo.display, null, string.Empty, string.Empty);
                    // Both mine panels are refreshed through their GetInstance accessors right
                    // after the notice opens.
                    GrabMineDetailPanel.GetInstance().RefreshMine_Player();
                    GrabMinePanle.GetInstance().RefreshMine_Player();
                }
                else if (-1499 == feedback || -1500 == feedback)
                {
                    ShowNotice(vo.display, null, string.Empty, string.Empty); 
                    // After the notice, the club boss panel requests its data from the server
                    // again.
                    UIClubBossPanel.GetInstance().GetClubBossdataFromserver();
                }
                else
                {
                    ShowNotice(vo.display, null, string.Empty, string.Empty);
                }
            }
            else
            {
                UnityEngine.Debug.LogError("error code not exist in staticDataCenter's table : " + feedback);
                ShowNotice(StormLocalization.Get("Server_ErrorCode") + feedback, null, string.Empty, string.Empty);
            }
            return true;
        }
    }
    #endregion

    /// <summary>
    /// 设置Transform激活
    /// ACTIVE_DISTANCE——表示位移距离
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="bActive"></param>
    public static void SetActive(Transform trans, bool bActive)
    {
        // Shows or hides by shifting localPosition.x by ACTIVE_DISTANCE instead of toggling the
        // GameObject. Example: x 0 hides to 20000, which IsActive reads as inactive, and showing
        // returns it to 0. The IsActive guards stop a repeated call from shifting twice.
        if (bActive)
        {
            if (IsActive(trans))
                return;
            Vector3 position = trans.localPosition;
            position.x -= ACTIVE_DISTANCE;
            trans.localPosition = position;
            // SendMessage reaches OnFastShow or OnFastHide on the components of this GameObject.
            // DontRequireReceiver avoids an error when none defines the method.
            trans.SendMessage("OnFastShow", SendMessageOptions.DontRequireReceiver);
            return;
        }
        else
        {
            if (!IsActive(trans))
                return;
            Vector3 position = trans.localPosition;
            position.x += ACTIVE_DISTANCE;
            trans.localPosition = position;
            trans.SendMessage("OnFastHide", SendMessageOptions.DontRequireReceiver);
            return;
        }
    }

    /// <summary>
    /// 判断Transform是否激活
    /// </summary>
    /// <param name="trans"></param>
    /// <returns></returns>
    public static bool IsActive(Transform trans)
    {
        // An object whose normal x is already 10000 or more reads as hidden, so the shift scheme
        // needs visible objects to stay below ACTIVE_BASELINE.
        return trans.localPosition.x < ACTIVE_BASELINE;
    }

    /// <summary>
    /// 621355968000000000 is the tick count of 1970-01-01, so the result is Unix time in
    /// milliseconds. Dividing by 10000 turns ticks into milliseconds.
    /// </summary>
    public static long GetUtcDateTimeJAVALong()
    {
        // C#时间转java时间的ticks数
        return (DateTime.UtcNow.Ticks - 621355968000000000L) / 10000L;
    }
    /// <summary>
    /// The local clock is used, so the value is shifted from the UTC version by the time-zone
    /// offset.
    /// </summary>
    public static long GetLocalDateTimeJAVALong()
    {
        // C#时间转java时间的ticks数
        return (DateTime.Now.Ticks - 621355968000000000L) / 10000L;
    }
    public static string GetTimeStringByJAVALong(long javaTime, string format = "yyyy/MM/dd HH:mm:ss")
    {
        //java时间转C#时间
        DateTime dtStart = new DateTime(1970, 1, 1);
        DateTime localTime = dtStart.ToLocalTime();
        long localTicks = localTime.Ticks;
        // Converts Unix milliseconds to ticks and adds the local-time epoch, the same way as
        // GetDateTimeByJAVALong.
        long destJavaTime = 10000L * javaTime + localTicks;
        DateTime destTime = new DateTime(destJavaTime);

        string strTime = string.Empty;
        // format is inserted into a composite format string, so a format that contains braces
        // changes how string.Format parses it.
        strTime = string.Format("{0:" + format + "}", destTime);

        return strTime;
    }
    /// <summary>
    /// javaLong为JAVA时区转化而来，根据type不同返回与当前时差
    /// </summary>
    /// <param name="javaTime"></param> 
    /// <param name="type"></param> enum类型 EmTimeType
    /// <returns></returns>
    public static int GetTimeDurationCompareNow(long javaTime, EmTimeType type = EmTimeType.DAY)
    {
        // The gap is measured against UTC now and its absolute value is taken, so past and future
        // timestamps of the same distance give the same result.
        long rawTime = 10000L * (MUtils.GetUtcDateTimeJAVALong() - javaTime);
        TimeSpan destSpan = new TimeSpan(Math.Abs(rawTime));

        switch (type)
        {
            case EmTimeType.DAY:

                // The span is read as a TimeSpan, so whole days keep counting past one month.
                // Example: a 40-day span returns 40.
                return destSpan.Days;// 总天数
            case EmTimeType.HOUR:
                // The total is truncated by the int cast. Example: 90 minutes gives 1 hour.
                return (int)destSpan.TotalHours;
            case EmTimeType.MINUTE:
                return (int)destSpan.TotalMinutes;
            default:
                return destSpan.Days;// 总天数
        }
    }


    public static string GetTimeStringByCSHARP(DateTime time)
    {
        return time.ToString("yyyy/MM/dd HH:mm:ss");
    }

    public static string GetDayHour(int seconds)
    {
        // Minutes and seconds are dropped first. Example: 90000 s becomes 25 hours, shown as 1 day
        // and 01 hours.
        seconds = seconds / 3600;
        int day = seconds / 24;
        int hour = seconds % 24;
        return string.Format("{0}{1}{2:D2}{3}", day, StormLocalization.Get("CommonLabel_daynum"), hour, StormLocalization.Get("CommonLabel_hoursnum"));
    }

    public static string GetHourMinSecond(int seconds)
    {
        // The value wraps at 24 hours. Example: 90061 becomes 3661, which gives "01:01:01".
        seconds = seconds % (24 * 3600);
        int hour = seconds / 3600;
        seconds = seconds % 3600;
        int minute = seconds / 60;
        int second = seconds % 60;
        return string.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
    }

    public static string GetAttibuteName(EmHeroAttributes attr)
    {
        switch (attr)
        {
            case EmHeroAttributes.HP:
                return StormLocalization.Get("Id_General_Hp3");
            case EmHeroAttributes.Attack:
                return StormLocalization.Get("Id_General_Attack2");
            case EmHeroAttributes.MagDefense:
                return StormLocalization.Get("Id_General_MagDefense2");
            case EmHeroAttributes.PhyDefense:
                return StormLocalization.Get("Id_General_PhyDefense2");
            case EmHeroAttributes.Dodge:
                return StormLocalization.Get("Id_General_Dodge2");
            case EmHeroAttributes.Critical:
                return StormLocalization.Get("Id_General_Critical2");
            case EmHeroAttributes.HitRate:
                return StormLocalization.Get("Id_General_HitRate2");
            case EmHeroAttributes.Tenacity:
                return StormLocalization.Get("Id_General_Tinacity2");
            case EmHeroAttributes.Parry:
                return StormLocalization.Get("Id_General_Parry2");
            case EmHeroAttributes.Storm:
                return StormLocalization.Get("Id_General_Storm2");
            default:
                // Any attribute without a case returns the literal "Error" and not a localized
                // string.
                return "Error";
        }
    }

    /// <summary>
    /// 通用cd时间然减
    /// </summary>
    public static void UpdateCDTime(ref long cdTime, ref float lastUpdateTime)
    {
        // Time.time is scaled game time, so the countdown pauses or speeds up with Time.timeScale.
        // lastUpdateTime must hold a previous Time.time reading, or the first call subtracts all
        // time since startup.
        float now = Time.time;

        // 可能客户端帧停顿太久
        if (cdTime > 0)
        {
            // The elapsed time is turned into milliseconds before the cast to long, so fractions of
            // a second count. Example: 1.9 s subtracts 1900.
            cdTime -= (long)((now - lastUpdateTime) * 1000);
            // The clamp keeps the cooldown from going negative when a long frame overshoots it.
            if (cdTime < 0)
                cdTime = 0;
        }
        // Both parameters are passed by reference, so the caller sees the new cdTime and
        // lastUpdateTime.
        lastUpdateTime = now;
    }

    /// <summary>
    /// 取得 Unic 时间戳
    /// </summary>
    /// <returns></returns>
    public static long GetTimeStamp()
    {
        // Whole seconds since the Unix epoch in UTC. Convert.ToInt64 rounds the fraction to the
        // nearest value and does not truncate.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    /// <summary>
    /// 取得转换后的MD5字符串
    /// </summary>
    /// <param name="ConvertString"></param>
    /// <returns></returns>
    public static string GetMd5Str(string ConvertString)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // BitConverter.ToString(hash, 4, 8) keeps the 8 bytes from index 4 as dash-separated
        // uppercase hex. Removing the dashes leaves 16 characters. Encoding.Default depends on the
        // platform, so non-ASCII input can hash differently from machine to machine.
        string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)), 4, 8);
        t2 = t2.Replace("-", string.Empty);
        return t2;
    }

    /// <summary>
    /// 获取Md5十六位的加密字符串（怪兽球验证时特殊要求）
    /// </summary>
    /// <param name="ConvertString"></param>
    /// <returns></returns>
    public static string Get16Md5Str(string ConvertString)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // The digest is cut the same way as in GetMd5Str and then lowercased.
        string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)), 4, 8);
        t2 = t2.Replace("-", string.Empty);
        t2 = t2.ToLower(); //计算出的MD5为小写格式
        return t2;
    }

    /// <summary>
    /// 获取Md5三十二位的加密字符串（GM命令验证时特殊要求）
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private static string Get32Md5Str(string str)
    {
        string cl = str;
        string pwd = string.Empty;
        MD5 md5 = System.Security.Cryptography.MD5.Create();//实例化一个md5对像
        // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] s = md5.ComputeHash(Encoding.UTF8.GetBytes(cl));
        for (int i = 0; i < s.Length; i++)
        {
            // 将得到的字符串使用十六进制类型格式，使用大写（X）则格式后的字符是大写字符 
            pwd = pwd + s[i].ToString("X");

        }
        return pwd;
    }
    /// <summary>
    /// 验证是否为一个手机号码
    /// </summary>
    /// <param name="str_handset"></param>
    /// <returns></returns>
    public static bool IsTelePhone(string str_handset)
    {
        // Exactly 11 characters, a leading 1 and digits after it. Example: "13800000000" passes,
        // while "23800000000" and a 12-digit string fail.
        return (!string.IsNullOrEmpty(str_handset) && (str_handset.Length == 11) && Regex.IsMatch(str_handset, @"^[1]+\d{10}"));
    }

    /// <summary>
    /// 验证是否为数字格式
    /// </summary>
    /// <param name="str_number"></param>
    /// <returns></returns>
    public static bool IsNumber(string str_number)
    {
        // The * quantifier lets an empty string match and return true. A null string throws
        // ArgumentNullException.
        return Regex.IsMatch(str_number, @"^[0-9]*$");
    }

    /// <summary>
    /// 验证是否汉字
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static bool IsChinese(string str)
    {
        return Regex.IsMatch(str, @"[\u4e00-\u9fa5]+$");
    }

    /// <summary>
    /// 解析整数
    /// <param name="str">待解析的字符串</param>
    /// <param name="defValue">解析失败时返回的默认值</param>
    /// </summary>
    public static int PraseInt(this string str, int defValue)
    {
        try
        {
            return Convert.ToInt32(str);
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return defValue;
        }
    }

    /// <summary>
    /// 获得当前字符串的字符数
    /// </summary>
    public static int GetCharactorCount(string str)
    {
        int count = 0;

        for (int i = 0; i < str.Length; i++)
        {
            // Chars with codes below 255 count as 1 and all others as 2, so CJK text counts
            // double. Example: "ab中" counts 4.
            if (str[i] < 255)
            {
                count++;
            }
            else
            {
                count += 2;
            }
        }

        return count;
    }

    /// <summary>
    /// 截取字符串
    /// </summary>
    /// <param name="orgText">要截取的字符串，若小于所需长度则返回原始值</param>
    /// <param name="maxCharactorCount">截取到的最大字符个数，只有当截取到的字符数严格大于用户规定的限制时才进行截取</param>
    /// <param name="suffix">若发生了截取，需要给截取结果补上的后缀</param>
    /// <returns></returns>
    public static string TruncateString(string orgText, int maxCharactorCount, string suffix)
    {
        int charCount = 0;

        for (int i = 0; i < orgText.Length; i++)
        {
            if (orgText[i] < 255)
            {
                charCount++;
            }
            else
            {
                charCount += 2;
            }

            // The cut is made before the char that pushes the count past the limit, and suffix is
            // not counted. Example: "ab中文" with a limit of 3 reaches 4 at '中', giving "ab" +
            // suffix. Text within the limit is returned unchanged.
            if (charCount > maxCharactorCount)
            {
                return orgText.Substring(0, i) + suffix;
            }
        }

        return orgText;
    }

    public static string AddStringIfCharLess(string orgText, int maxCharactorCount, string suffix)
    {
        int charCount = 0;

        for (int i = 0; i < orgText.Length; i++)
        {
            if (orgText[i] < 255)
            {
                charCount++;
            }
            else
            {
                charCount += 2;
            }

            if (charCount > maxCharactorCount)
            {
                return orgText.Substring(0, i) + suffix;
            }
            else
            {
                string origin = orgText;
                for (int j = charCount; j < maxCharactorCount; j++)
                {
                    origin += suffix;
                }
                return origin;
            }
        }

        return orgText;
    }

    /// <summary>
    /// 获取字符串中用指定间隔符隔开的数字列表
    /// </summary>
    /// <param name="str"></param>
    /// <param name="separator">间隔符</param>
    /// <returns></returns>
    public static List<int> GetIntArrayInString(string str, char separator)
    {
        List<int> val = new List<int>();
        if (string.IsNullOrEmpty(str))
        {
            return val;
        }

        string[] data = str.Split(separator);
        for (int i = 0; i < data.Length; i++)
        {
            try
            {
                // Entries that fail to convert, including empty ones, are logged and skipped.
                // Example: "1,x,3" gives [1, 3].
                val.Add(Convert.ToInt32(data[i]));
            }
            catch (Exception e)
            {
                Debug.Log(e.Message);
            }
        }

        return val;
    }

    /// <summary>
    /// 对 URL参数进行 UTF8编码
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string UrlEncode(string str)
    {
        // Percent-encodes every character except the unreserved ones, using UTF-8 bytes.
        string outstr = System.Uri.EscapeDataString(str);
        return outstr;
    }

    /// <summary>
    /// 修改时间的时分秒而不改变年月日
    /// </summary>
    public static DateTime ChangeTime(this DateTime dateTime, int hours, int minutes, int seconds, int milliseconds)
    {
        // Keeps the date and the Kind. An out-of-range hour, minute, second or millisecond throws
        // ArgumentOutOfRangeException.
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hours, minutes, seconds, milliseconds, dateTime.Kind);
    }

    /// <summary>
    /// 分割字符串转为数字列表
    /// </summary>
    /// <param name="strTemp"></param>
    /// <returns></returns>
    public static List<int> SplitToIntList(this string strTemp, params char[] separator)
    {
        List<int> intList = new List<int>();
        if (string.IsNullOrEmpty(strTemp))
            return intList;

        // With no separators passed, Split splits on whitespace.
        string[] strArray = strTemp.Split(separator);
        foreach (var temp in strArray)
        {
            int result = 0;
            // A failed parse adds 0 instead of skipping the entry, unlike GetIntArrayInString.
            // Example: "1,x,3" gives [1, 0, 3].
            int.TryParse(temp, out result);

            intList.Add(result);
        }

        return intList;
    }

    public static bool IsFlotEquals(float a, float b)
    {
        // Absolute tolerance of 1e-6. For large magnitudes this is almost the same as an exact
        // comparison.
        return Mathf.Abs(b - a) <= 0.000001f;
    }

    public static void ShowItemPoptips(int itemType, int itemId, Transform transform)
    {
        // Both hero cases use the same two-element args array: the first slot is 1 for a hero and
        // 0 for a hero fragment, and the second holds the item ID.
        object[] args = new object[2];
        switch ((EItemType)itemType)
        {
            case EItemType.EquipmentAndDebris:
                UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", itemId);
                break;
            case EItemType.ornaments:
                OrnamentsTemplateVO vo = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId);
                if (vo != null)
                {
                    // Ornament IDs above 99999 open the detail panel in mode 2 and others in mode
                    // 0. If the template is missing, no panel opens.
                    var bAmvPlusID = itemId > 99999;
                    if (bAmvPlusID)
                    {
                        UIPanelManagerGlobal.GetInstance().OpenPanel("OrnamentDetailPanel", 2, vo);
                    }
                    else UIPanelManagerGlobal.GetInstance().OpenPanel("OrnamentDetailPanel", 0, vo);
                }
                break;
            case EItemType.Hero:
                args[0] = 1;
                args[1] = itemId;
                UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", args);
                break;
            case EItemType.HeroDebris:
                args[0] = 0;
                args[1] = itemId;
                UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", args);
                break;
            default:
                UIPanelManagerGlobal.GetInstance().OpenPanel("ItemDetailTipsPanel", itemType, itemId, transform);
                break;
        }
    }

    public static messageTemplateVO messageTemplateVOCopyValue(messageTemplateVO origin, string param)
    {
        // The new object takes its fields from origin except parameter1, which is parsed from
        // param. int.Parse throws on non-numeric text.
        messageTemplateVO temp = new messageTemplateVO()
        {
            ID = origin.ID,
            theTrigger = origin.theTrigger,
            parameter1 = int.Parse(param),
            parameter2 = origin.parameter2,
            parameter3 = origin.parameter3,
            parameter4 = origin.parameter4,
            messageTriggerID = origin.messageTriggerID,
            priority = origin.priority,
            vip = origin.vip,
            isCommonPool = origin.isCommonPool,
            startVip = origin.startVip,
            endVip = origin.endVip,
            otherid = origin.otherid
        };
        return temp;
    }

    public static bool CheckUserDiamondAndShowNotice(int cost)
    {
        // A cost equal to the balance passes. A higher cost opens the diamond source panel and
        // returns false.
        if (cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
            return false;
        }
        return true;
    }
    /// <summary>
    /// 数字转换对应的汉语序列
    /// </summary>
    /// <param name="whatday"></param>
    /// <returns></returns>
    public static string GetUPPERNum(int whatday)
    {
        // The key is the prefix followed by the number, for example 3 gives "UPPER_NUM_3". The
        // constant can be declared further down because const members do not depend on declaration
        // order.
        return StormLocalization.Get(UPPER_NUM + whatday);
    }

    #region  语言简化
    private const string UPPER_NUM = "UPPER_NUM_";
    #endregion
}
