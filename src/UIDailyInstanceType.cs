/*
 * Grid card for one DailyInstanceType: it shows the type's image, name and opening-time text, and
 * covers the card with a mask when the type is not open today.
 */
using UnityEngine;

public class UIDailyInstanceType : UISuperGridItemCtrl
{
    public UIImageCtrl image;
   
    public UILabel nameLabel;

    public UILabel prompt;

    public GameObject maskGo;


    public DailyInstanceType instanceType; 

    public override void SetInfo(UISuperGridItemInfo data)
    {
        instanceType = data.mDataBase as DailyInstanceType;
        if (instanceType != null)
        {

            image.SetImage(instanceType.imageId);
            nameLabel.text = instanceType.name;

            maskGo.SetActive(!instanceType.isOpen);
            prompt.text = instanceType.OpenTimeStr;

            
        }
    }
}
