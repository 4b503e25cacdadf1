/*
 * Lets the player pick a payment route before a recharge. Each button sets the static isChooseJuhe
 * flag, closes the panel and then starts the SDK recharge for the template stored by
 * SetChargeTmpl. That template must be set before either button is used.
 */
using UnityEngine;

public class JuheChoosePanel : UIPanelCtrlBase {
  private ChargeTemplateVO chargeTmpl;

  public static bool isChooseJuhe = false;

  protected override void _OnOpen(params object[] obj) {
    base._OnOpen(obj);
  }
  protected override void _OnClose() {
    base._OnClose();
  }

  public void OnIAPBtnClick() {
    isChooseJuhe = false;
    CloseClick();
    RechargeManager.GetInstance().SDKRecharge(chargeTmpl);
  }
  public void OnThreeTypeCLick() {
    isChooseJuhe = true;
    CloseClick();
    RechargeManager.GetInstance().SDKRecharge(chargeTmpl);
  }
  public void SetChargeTmpl(ChargeTemplateVO tmpl) {
    this.chargeTmpl = tmpl;
  }

  public void OnClick() {
    CloseClick();
  }
}
