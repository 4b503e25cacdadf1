/*
 * Draws an integer as a row of digit sprites taken from one NGUI atlas, one child object per
 * digit. ShowNum collects the existing children and clears their atlases. SetCharacters then takes
 * digits from the least significant end, gives the child at each index its sprite (creating a
 * child when too few exist) and sums their widths into tipsWidth. SetCharacterPosition places the
 * children that received an atlas along x according to the anchor. With ExecuteInEditMode and the
 * debug flag set, editing showNumValue in the inspector redraws the number in the editor as well.
 */
using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// 图片数字控件
/// </summary>
[ExecuteInEditMode]
public class ImageNumCtrl : MonoBehaviour
{
    /// <summary>
    /// 图片合集
    /// </summary>
    public UIAtlas atlas;

    /// <summary>
    /// 数字锚点
    /// </summary>
    public ImageNumAnchor anchor = ImageNumAnchor.Center;

    /// <summary>
    /// 图片集名字前缀
    /// </summary>
    public string textPreContent = string.Empty;

    /// <summary>
    /// 图片对象合集
    /// </summary>
    public ArrayList gameObjectList = new ArrayList();

    /// 数字个数
    [HideInInspector]
    public int characterCount = 0;

    /// <summary>
    /// Width of the last digit taken from atlas data, or SpriteWidth when sizes are fixed.
    /// </summary>
    [HideInInspector]
    public float characterWitdh;
    /// <summary>
    /// 显示的数字
    /// </summary>
    [HideInInspector]
    public int lastNumber = 0;

    /// <summary>
    /// Total width of the drawn digits, rebuilt by SetCharacters and used by SetCharacterPosition
    /// to align them.
    /// </summary>
    public float tipsWidth;
    public Vector3 offset;

    /// <summary>
    /// The value last drawn, so Update only redraws when showNumValue changes.
    /// </summary>
    private int lastTimeNum;

    /// <summary>
    /// 图片的位置
    /// </summary>
    public UIWidget.Pivot spritePivot = UIWidget.Pivot.Center;

    /// <summary>
    /// 测试用
    /// </summary>
    public bool debug;

    /// <summary>
    /// 显示的数
    /// </summary>
    public int showNumValue;

    /// <summary>
    /// 是否从0开始
    /// </summary>
    public bool zeroStart;

    /// <summary>
    /// When set, every digit gets SpriteWidth by SpriteHeight instead of its atlas size.
    /// SetInterval likewise makes each position step IntervalWidth instead of the digit's width.
    /// </summary>
    public bool SetSpriteScale = false;
    public int SpriteWidth;
    public int SpriteHeight;
    public bool SetSpriteDepth = false;
    public int SpriteDepth;
    public bool SetInterval = false;
    public int IntervalWidth;

    void Update()
    {
        if (debug && lastTimeNum != showNumValue)
        {
            ShowNum(showNumValue);
        }
    }
    /// <summary>
    /// 显示带图片的数字
    /// </summary>
    public void ShowNum(int number)
    {
        if (null == transform)
        {
            return;
        }
        showNumValue = number;

        // Every child is reactivated with its atlas cleared. Children still without an atlas after
        // SetCharacters are spares left from a longer earlier number, and SetCharacterPosition
        // skips them.
        int chiCount = transform.childCount;
        gameObjectList.Clear();
        for (int i = 0; i < chiCount; i++)
        {
            GameObject childObj = transform.GetChild(i).gameObject;
            //重置数字图片资源
            if(childObj != null)
            {
                UISprite us = childObj.GetComponent<UISprite>();
                childObj.SetActive(true);

                if (null != us)
                {
                    us.atlas = null;
                }
            }
           
            gameObjectList.Add(childObj);
        }
        // SetCharacters divides lastNumber down to zero, so after this call it no longer holds the
        // number; showNumValue does.
        lastNumber = number;
        SetCharacters();
        SetCharacterPosition();
        offset.x= 0.0f;
        offset.y = 0.0f;
        offset.z = 0.0f;
        lastTimeNum = showNumValue;
    }

    /// <summary>
    /// 显示带图片的数字
    /// </summary>
    public void ShowNum(long number)
    {
        ShowNum(((int)number));
    }

    /// <summary>
    /// 设置数字位置
    /// </summary>
    void SetCharacterPosition()
    {
        float positionX = 0f;

        // Digits are in list order from least significant, so positionX grows by one width per
        // digit. Example with Right anchor, width 20 and number 123: the 3 goes to x -20, the 2 to
        // -40 and the 1 to -60, so the number ends at the origin.
        foreach (GameObject obj in gameObjectList)
        {
            UISprite sprite = obj.GetComponent<UISprite>();
            // A child without a UISprite stops placement of itself and every later child.
            if (null == sprite)
            {
                return;
            }

            sprite.pivot = spritePivot; 

            if (null == sprite.atlas)
            {
                continue;
            }

            Vector3 spritePosition = new Vector3(0, 0, -1);
            if (SetInterval)
            {
                positionX += IntervalWidth;
            }
            else
            {
                positionX += sprite.width;
            }

            //根据锚的类型设置精灵位置
            switch (anchor)
            {
                case ImageNumAnchor.Center:
                    // Centered: the digits spread around x 0 across tipsWidth, shifted by half a
                    // digit width.
                    spritePosition.x = tipsWidth / 2 - positionX + sprite.width / 2;
                    break;

                case ImageNumAnchor.Left:
                    spritePosition.x = tipsWidth - positionX;
                    break;

                case ImageNumAnchor.Right:
                    spritePosition.x = 0 - positionX;
                    break;
            }

            obj.transform.localPosition = spritePosition;
        }
    }

    /// <summary>
    /// 设置数字
    /// </summary>
    void SetCharacters()
    {
        int index = 0;
        tipsWidth = 0.0f;
        characterCount = 0;
        characterWitdh = SpriteWidth;

        // Zero needs its own case because the loop below would draw nothing for it; characterCount
        // stays 0 here.
        if (lastNumber == 0)
        {
            SetCharacter(0, 0);
            return;
        }

        // Runs while any digit remains. For 105 it sets index 0 to 5, then index 1 to 0 (10 still
        // has a 1 above it), then index 2 to 1, and stops with characterCount 3. A negative value
        // fails both tests, so nothing is drawn.
        while (lastNumber % 10 > 0 || lastNumber / 10 > 0)
        {
            int character = lastNumber % 10;
            SetCharacter(index, character);
            lastNumber = lastNumber / 10;
            index++;
            characterCount++;
        }
    }

    /// <summary>
    /// 设置图片
    /// </summary>
    void SetCharacter(int index, int number)
    {
        // Indexes rise by one, so at most one new child is needed per digit.
        if (index >= gameObjectList.Count)
        {
            GameObject obj = new GameObject();
            obj.transform.parent = transform;
            obj.layer = gameObject.layer;
            obj.AddComponent<UISprite>();
            obj.transform.localPosition = new Vector3(0, 0, -20.0f);
            obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
            gameObjectList.Add(obj);
        }
        GameObject viewObj = gameObjectList[index] as GameObject;
        UISprite s = viewObj.GetComponent<UISprite>();
        if (null == s)
        {
            return;
        }

        viewObj.name = number + "";
        s.atlas = atlas;

        if (number > -1 && number < 10)
        {

            string numberSpriteName = string.Empty;
            // With zeroStart the sprite name is the prefix plus the digit. Otherwise names are
            // shifted up by one, so digit 0 uses prefix + "1". Digit 9 drops the prefix's last
            // character before appending "10", so prefix "ab" gives "a10".
            if (zeroStart)
            {
                numberSpriteName = textPreContent + number.ToString();
            }
            else
            {
                if (!string.IsNullOrEmpty(textPreContent))
                {
                    if (number != 9)
                        numberSpriteName = textPreContent + (number + 1).ToString();
                    else
                        numberSpriteName = textPreContent.Substring(0, textPreContent.Length-1) + (number + 1).ToString();
                }
                else
                {
                    numberSpriteName = number.ToString();
                }
            }


            s.spriteName = numberSpriteName;

            if (SetSpriteScale)
            {
                // 设置图片大小
                viewObj.transform.localScale = Vector3.one;
                viewObj.GetComponent<UISprite>().width = SpriteWidth;
                viewObj.GetComponent<UISprite>().height = SpriteHeight;
                tipsWidth = tipsWidth + SpriteWidth;
            }
            else
            {
                //绘制出来
                UISpriteData data = atlas.GetSprite(numberSpriteName);
                // Sizes come from the atlas entry named above, so a sprite with that name must
                // exist in the atlas.
                Vector3 localSize = new Vector3(data.width, data.height, 1);
                //图片大小
                viewObj.transform.localScale = Vector3.one;
                viewObj.GetComponent<UISprite>().width = (int)localSize.x;
                viewObj.GetComponent<UISprite>().height = (int)localSize.y;
                tipsWidth = tipsWidth + localSize.x;
                characterWitdh = SpriteWidth;
                characterWitdh = data.width;
            }

            if (SetSpriteDepth)
            {
                s.depth = SpriteDepth;	
            }
        }
    }
}
