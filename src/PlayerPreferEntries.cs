//玩家的偏好设置
public class PlayerPreferEntries {
	//俱乐部活动标志
	public const string hasEnteredClub = "HasEnteredClub";

	//玩家战斗失败是否记录
	public const string hasBattleFailed = "HasBattleFailed";

	//购买神器
	public const string hasBuyArtifact = "hasBuyArtifact";
}
