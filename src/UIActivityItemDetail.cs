/// <summary>
/// Grid cell for one activity. It keeps the activity for the click handler, shows its picture,
/// localized name and prompt, and registers the UIRedPointServer on the same object under the
/// activity's red point key.
/// </summary>
public class UIActivityItemDetail : UISuperGridItemCtrl
{
    public ActivityTemplateVO activityData;

    public UIImageCtrl bgImage;	
	
	public UILabel nameLabel;

    public UILabel promptLabel;
	
	public override void SetInfo(UISuperGridItemInfo data)
	{
        activityData = data.mDataBase as ActivityTemplateVO;
        if (activityData != null)
        {
            this.bgImage.SetImage(activityData.pictureId);
            this.nameLabel.text = StormLocalization.Get(activityData.nameId);
            this.promptLabel.text = StormLocalization.Get(activityData.name);
            UIRedPointServer redPoint = base.gameObject.GetComponent<UIRedPointServer>();
            redPoint.eventkey = this.activityData.redPoint;
            redPoint.Register();
        }
	}
}
