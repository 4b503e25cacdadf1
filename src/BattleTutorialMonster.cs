/*
 * Fills a panel with a monster's picture, name, type, specials and counter-hero text when it
 * opens. The monster is looked up by the battle manager's newMonsterId, and clicking closes the
 * panel.
 */
using UnityEngine;

public class BattleTutorialMonster : UIPanelCtrlBase {
    public UITextureCtrl monsterPhoto;
    public UILabel monsterName;
    public UILabel monsterDesc;
    public UILabel monsterSpecials;
    public UILabel monsterVsHeroes;



    protected override void _OnOpen(params object[] obj) {
        ShowTutorial();
    }

    public void ShowTutorial() {
        MonsterTemplateVO vo = MonsterTemplateVODataCenter.GetTemplateVO(LevelManagerBattle.instance.newMonsterId);
        // If no template exists for the id, the labels keep whatever text they already had.
        if (vo == null) {
            return;
        }

        if (monsterPhoto != null) {
            monsterPhoto.SetTexture(vo.pictureID);
        }
        monsterName.text = StormLocalization.Get(vo.nameID);
        monsterDesc.text = StormLocalization.Get(vo.typeID);
        monsterSpecials.text = StormLocalization.Get(vo.special);
        monsterVsHeroes.text = StormLocalization.Get(vo.oppositeHero);
    }

    public void OnClick() {
        CloseClick();
    }
}
