/// <summary>
    /// 导引事件类型
    /// </summary>
    public enum EmGuideEvent
    {
        /// <summary>
        /// 挂载点被触发
        /// </summary>
        MountPointClicked = 1,
        /// <summary>
        /// 新功能开启
        /// </summary>
        NewFunctionOpened = 2,
        /// <summary>
        /// 进入副本
        /// </summary>
        EnterInstance = 3,
        /// <summary>
        /// 进入主城
        /// </summary>
        EnterCity = 4,
        /// <summary>
        /// 战斗结束(结算)
        /// </summary>
        BattleAccount = 5,
        /// <summary>
        /// 开始战斗
        /// </summary>
        StartBattle = 6,
        /// <summary>
        /// 导引完成
        /// </summary>
        FinishGuide = 7,
        /// <summary>
        /// 任务完成
        /// </summary>
        MissionCompleted =8,
        /// <summary>
        /// 前一条引导完成（执行此引导）
        /// </summary>
        PreStepFinished = 9,
        /// <summary>
        /// 开始播放冒烟
        /// </summary>
        DialoguePlayStarted=10,
        /// <summary>
        /// 说完一个字
        /// </summary>
        DialogueFinishAWord = 11,
        /// <summary>
        /// loading开始
        /// </summary>
        LoadingStart = 12,
        /// <summary>
        /// loading结束
        /// </summary>
        LoadingFinish = 13,
        /// <summary>
        /// 主线序幕结束
        /// </summary>
        GamePrologueFinished = 14,
        /// <summary>
        /// 起名结束
        /// </summary>
        NameFinished = 15,
        /// <summary>
        /// 挂载点出现
        /// </summary>
        MountPointAppear = 16,
        /// <summary>
        /// 通过点击空白区域关闭了界面
        /// </summary>
        ClosePanelViaClickScreenBlank = 17,
        /// <summary>
        /// 通过副本关卡 
        /// </summary>
        PassInstance = 18,
        /// <summary>
        /// 新功能开启提示完成
        /// </summary>
        NewFunctionOpenTipFinished = 19,
        /// <summary>
        /// 对话播放完成
        /// </summary>
        DialoguePlayFinished = 20,
        /// <summary>
        /// 升级界面出现
        /// </summary>
        LevelUpNotePanelOpened = 21,
        /// <summary>
        /// 升级界面消失
        /// </summary>
        LevelUpNotePanelClosed = 22,
        /// <summary>
        /// 拖拽完成
        /// </summary>
        DragFinished = 23,
        /// <summary>
        /// 相机移动完成
        /// </summary>
        CameraAutoMoveFinished = 24,
        /// <summary>
        /// 背景图滑动提示动画结束
        /// </summary>
        BgDragTipAnimationFinished = 25,
        UiButtonClicked = 26,
    }
    /// <summary>
    /// 导引指引线类型
    /// </summary>
    public enum EmGuideBindType
    {
        /// <summary>
        /// 使用节点做指示点
        /// </summary>
        normal = 0,
        /// <summary>
        /// 使用路经点做指示点
        /// </summary>
        pathPoint,
        /// <summary>
        /// 使用塔防中的标记点做指示点
        /// </summary>
        towerMark,
    }
    /// <summary>
    /// 导引表现类型
    /// </summary>
    public enum EmGuidePresentation
    {
        /// <summary>
        /// 先从挂载点挑选当前点击位置上的挂载点，若无则显示空界面
        /// </summary>
        Default=0,
        /// <summary>
        /// 拖拽技能表现
        /// </summary>
        SkillDragging,
        /// <summary>
        /// 空表现
        /// </summary>
        Empty,
        /// <summary>
        /// 纯文字
        /// </summary>
        Tip,
        /// <summary>
        /// 对话
        /// </summary>
        dialog,
    }
    /// <summary>
    /// 导引Tip文本位置枚举
    /// </summary>
    public enum EmGuideTipTextPos
    {
        /// <summary>
        /// 左方
        /// </summary>
        left=1,
        /// <summary>
        /// 右方
        /// </summary>
        right,
        /// <summary>
        /// 上方
        /// </summary>
        top,
        /// <summary>
        /// 下方
        /// </summary>
        bottom
    }
    /// <summary>
    /// 道标运动方向
    /// </summary>
    public enum EmDirection
    {
        /// <summary>
        /// 上下
        /// </summary>
        UpDown=0,
        /// <summary>
        /// 左右
        /// </summary>
        LeftRight
    }
    
	/// <summary>
	/// 滑动方向
	/// </summary>
    public enum EmSlideDirection
    {
        /// <summary>
        /// 左滑
        /// </summary>
        left = 0,
        /// <summary>
        /// 右滑
        /// </summary>
        right,
        /// <summary>
        /// 上滑
        /// </summary>
        up,
        /// <summary>
        /// 下滑
        /// </summary>
        down
    }
    /// <summary>
    /// 参加PVP玩法的类型
    /// </summary>
    public enum EmPVPType
    {
        /// <summary>
        /// None is 0, which is also default(EmPVPType), so a field that was never assigned reads as
        /// None. The other members run implicitly from Arena = 1 to ClubBoss = 6, so inserting one
        /// above ClubBoss renumbers everything after it.
        /// </summary>
        None = 0,
        /// <summary>
        /// 竞技场玩法
        /// </summary>
        Arena,
        /// <summary>
        /// 夺宝玩法
        /// </summary>
        Grab,
        /// <summary>
        /// 爬塔玩法
        /// </summary>
        Tower,
        /// <summary>
        /// 全服PVE玩法
        /// </summary>
        PVE,
        /// <summary>
        /// 全服世界BOSS玩法
        /// </summary>
        WorldBoss,
        /// <summary>
        /// 军团BOSS玩法
        /// </summary>
        ClubBoss,
    }
    /// <summary>
    /// 英雄属性
    /// </summary>
    public enum EmHeroAttributes
    {
        /// <summary>
        /// 生命值
        /// </summary>
        HP=1,
        /// <summary>
        /// 攻击力
        /// </summary>
        Attack,
        /// <summary>
        /// 法术防御（魔法防御力）
        /// </summary>
        MagDefense,
        /// <summary>
        /// 物理防御力
        /// </summary>
        PhyDefense,
        /// <summary>
        /// 闪避
        /// </summary>
        Dodge,
        /// <summary>
        /// 暴击
        /// </summary>
        Critical,
        /// <summary>
        /// 命中
        /// </summary>
        HitRate,
        /// <summary>
        /// 韧性
        /// </summary>
        Tenacity,
        /// <summary>
        /// 格挡
        /// </summary>
        Parry,
        /// <summary>
        /// 暴击伤害加成
        /// </summary>
        Storm
    }

    /// <summary>
    /// 场景类型
    /// </summary>
    public enum EmSceneType
    {
        /// <summary>
        /// 主城
        /// </summary>
        MainCity=0,
        /// <summary>
        /// 城镇(主城)
        /// </summary>
        Town = MainCity,
        /// <summary>
        /// 战斗场景
        /// </summary>
        Battle,
        /// <summary>
        /// pvp战斗
        /// </summary>
        PvpPlayer,
        /// <summary>
        /// 登陆场景
        /// </summary>
        Login,
        /// <summary>
        /// UI场景
        /// </summary>
        UI,
    }
    /// <summary>
    /// 英雄品阶
    /// </summary>
    public enum EmHeroGrade
    {
         /// <summary>
         /// 普通
         /// </summary>
        white=1,
        /// <summary>
        /// 优秀
        /// </summary>
        green,
        /// <summary>
        /// 精良
        /// </summary>
        blue ,
        /// <summary>
        /// 史诗
        /// </summary>
        purple ,
        /// <summary>
        /// 传说
        /// </summary>
        orange ,
        /// <summary>
        /// 卓越
        /// </summary>
        red ,
        /// <summary>
        /// 神话
        /// </summary>
        gold ,
        /// <summary>
        /// 最大品质
        /// </summary>
        max=7 
    }
    /// <summary>
    /// 军神属性
    ///命格属性枚举，与表中定的属性类型Id一致
    /// </summary>
    public enum EmFateAttributes
    {
        /// <summary>
        /// 攻击力
        /// </summary>
        Attack = 1,
        /// <summary>
        /// 防御力
        /// </summary>
        Defense,
        /// <summary>
        /// 生命值
        /// </summary>
        HP,
        /// <summary>
        /// 暴击
        /// </summary>
        Critical,
        /// <summary>
        /// 韧性
        /// </summary>
        Tenacity,
        /// <summary>
        /// 闪避
        /// </summary>
        Dodge,
        /// <summary>
        /// 命中
        /// </summary>
        HitRate,
        /// <summary>
        /// 格挡
        /// </summary>
        Parry,
        /// <summary>
        /// 暴击伤害
        /// </summary>
        Storm,
    }
    /// <summary>
    /// 装备等级
    /// </summary>
    public enum EmEquipGrade
    {
        /// <summary>
        /// 白色
        /// </summary>
        bai= 1,
        /// <summary>
        /// 绿色
        /// </summary>
        lv,
        /// <summary>
        /// 蓝色
        /// </summary>
        lan,
        /// <summary>
        /// 紫色
        /// </summary>
        zi,
        /// <summary>
        /// 橙色
        /// </summary>
        cheng,
    }
    /// <summary>
    /// 装备部位
    /// </summary>
    public enum EmEquipPosition
    {
        /// <summary>
        /// 武器
        /// </summary>
        WUQI = 1,
        /// <summary>
        /// 头盔
        /// </summary>
        TOUKUI,
        /// <summary>
        /// 铠甲
        /// </summary>
        KAIJIA,
        /// <summary>
        /// 鞋子
        /// </summary>
        XIEZI,
        /// <summary>
        /// 法宝
        /// </summary>
        FABAO,
        /// <summary>
        /// 护符
        /// </summary>
        HUFU,
        /// <summary>
        /// 精炼石屏
        /// </summary>
        JINGYANSHIPING,
        /// <summary>
        /// 神器
        /// </summary>
        SHENQI,
        /// <summary>
        /// 饰品(第一个饰品位)
        /// </summary>
        SHIPIN = FABAO,
        /// <summary>
        /// 玩具(第二个饰品位)
        /// </summary>
        WANJU = HUFU,
    }
    /// <summary>
    /// 开服时间差类型
    /// </summary>
    public enum EmTimeType
    {
        /// <summary>
        /// 天
        /// </summary>
        DAY=0,
        /// <summary>
        /// 小时
        /// </summary>
        HOUR,
        /// <summary>
        /// 分钟
        /// </summary>
        MINUTE
    }

    /// <summary>
    /// NOT_BUY is 0 and therefore the default, so a status that was never set reads as not bought.
    /// NOT_GET is 1 and ALREADY_GET is 2 by member order, so new states belong at the end.
    /// </summary>
    public enum EmMonthCardStatus
    {
        /// <summary>
        /// 月卡状态：
        /// 尚未购买
        /// </summary>
        NOT_BUY = 0,
        /// <summary>
        /// 已购买未领取
        /// </summary>
        NOT_GET,
        /// <summary>
        ///已终身领取
        /// </summary>
        ALREADY_GET,
    }

    /// <summary>
    /// World is 0 and Club is 1. Casting any other int still compiles but gives an unnamed value
    /// that matches neither member.
    /// </summary>
    public enum EmTalkMsgType
    {
        /// <summary>
        /// 世界
        /// </summary>
        World=0,
        /// <summary>
        /// 公会
        /// </summary>
        Club,
    }

	/// <summary>
	/// 系统发奖类型
	/// </summary>
	public enum EmSytemAwardType
	{
		/// <summary>
		/// 任务
		/// </summary>
		TASK = 1,

		/// <summary>
		/// 邮件
		/// </summary>
		MAIL,

		/// <summary>
		/// 夺宝
		/// </summary>
		LOTTERY,

		/// <summary>
		/// 爬塔
		/// </summary>
		CLIMB,

		/// <summary>
		/// 竞技场
		/// </summary>
		ARENA,

		/// <summary>
		/// 礼包
		/// </summary>
		GIFT,

		/// <summary>
		/// 活动
		/// </summary>
		ACTIVITY
	};

    /// <summary>
    /// 入口方法
    /// </summary>
    public enum EmFuncionInScene
    {
        /// <summary>
        /// 主城
        /// </summary>
        CITY,
        /// <summary>
        /// 公会
        /// </summary>
        CLUB
    }

    /// <summary>
    /// 功能开启入口按钮名称
    /// </summary>
    public enum EmFunctionBtnName
    {
        /// <summary>
        /// NoName is 0, the default, so an unset button name compares equal to NoName.
        /// </summary>
        NoName,
        /// <summary>
        /// This is implicitly 1. A new button name appended after it leaves this value unchanged.
        /// </summary>
        TimeLimitedActivityBtn,
    }

    /// <summary>
    /// 功能按钮新怖列方式
    /// </summary>
    public enum EmFuncionBtnArrangeMethod
    {
        /// <summary>
        /// None of these members has an explicit value, so they are numbered 0 to 4 in listing
        /// order. Moving one changes the number that each later name converts to.
        /// </summary>
        LeftRightAndTopBottom,//从左到右，先左右再上下排
        LeftRightAndBottomTop,//从左到右，先左右再下上排
        RightLeftAndTopBottom,//从右到左，先左右再上下排
        RightLeftAndBottomTop,//从右到左，先右左再下上排
        /// <summary>
        /// This is implicitly 4, the highest arrangement value.
        /// </summary>
        CenterToSide,//从中心向左开始排列
    }

    /// <summary>
    /// 名次
    /// </summary>
    public enum EmRank
    {
        /// <summary>
        /// Starting at 1 makes the numeric value equal the rank itself: one = 1, two = 2, three =
        /// 3. There is no 0 member, so default(EmRank) has no name.
        /// </summary>
        one = 1,
        two,
        three,
    }

    /// <summary>
    /// 推荐英雄类型
    /// </summary>
    public enum EmRecommendHeroType
    {
        /// <summary>
        /// None is 0 and so the default value. DPS, Tank and SUP follow as 1, 2 and 3.
        /// </summary>
        None = 0,
        DPS,
        Tank,
        SUP,
    }

    /// <summary>
    /// 星级数量
    /// </summary>
    public enum EmStarNum
    {
        /// <summary>
        /// NO = 0 makes each value equal its star count, from 0 up to THREE = 3. A plain int count
        /// from 0 to 3 therefore casts straight to the matching member.
        /// </summary>
        NO = 0,
        ONE,
        TWO,
        THREE,
    }
