/*
 * A panel whose confirm button quits the game.
 */
using UnityEngine;

public class UIRefusePanel : UIPanelCtrlBase {

	public void OnSureBtnClick()
	{
		Main.QuitGame();
	}
}
