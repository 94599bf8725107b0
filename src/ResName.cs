/// <summary>
/// Collects, as compile-time string constants, the names by which the program's resources are
/// known: UI prefab names that mostly start with pre_ui_, data-table keys that mostly end in _bin,
/// icon, model and sound prefixes that end in an underscore, atlas names, and a few effect names.
/// The class has no state and no methods, and each member's text is the name itself with nothing
/// added by this class, so spelling and case count. Because the members are const, their text is
/// copied into each referencing assembly at compile time, so a changed value reaches only code
/// compiled after the change. Some members share one value, for example AtlasWeaponIcon and
/// AtlasCommonIcon, so they name the same resource.
/// </summary>
public class ResName{
	/// <summary>
	/// Bare key with neither the pre_ui_ start of the screen names nor the _bin ending of most
	/// table keys, used exactly as written.
	/// </summary>
	public const string ConfigSkill = "skill";
    #region 预加载资源
    /// <summary>
    /// This sits inside the outer region opened just above, which stays open until the #endregion
    /// after SpawnEffectGround, so every nested region down to there belongs to it; regions only
    /// group code in the editor and change nothing when the program runs.
    /// </summary>
    public const string UILogin = "pre_ui_login";//登陆界面
	/// <summary>
	/// Breaks the pre_ui_ pattern of its neighbours: the value is the short name fightEnd, so
	/// rewriting it to match the pattern would change which resource it names.
	/// </summary>
	public const string FightEndUI = "fightEnd";
	public const string FightMapUI = "pre_ui_fight_map";
	public const string FightDetail = "pre_ui_fight_detail";
	public const string FightReady = "pre_ui_fight_ready";
	public const string FightSelectAssitsHero = "pre_ui_fight_select_hero";
	public const string FightSweepUI = "pre_ui_fight_sweep";
	public const string FightSweepResultUI = "pre_ui_fight_sweep_result";
	#region 英雄UI
	public const string UIHeroBook = "pre_ui_hero_book";	//英雄图谱
	public const string UIHeroDetail = "pre_ui_hero_detail";	//英雄详情
	public const string UIHeroDraw = "pre_ui_hero_draw";		//英雄抽卡
	public const string UIHeroDrawResult = "pre_ui_hero_draw_result";	//英雄抽卡结果
	public const string UIHeroLeague = "pre_ui_hero_league";	//英雄联盟
	public const string UIHeroStreng = "pre_ui_hero_streng";	//英雄强化
	/// <summary>
	/// Keeps a capital A inside the value; ordinal string equality, the C# default, treats
	/// pre_ui_hero_Advance and pre_ui_hero_advance as different strings, so the case must stay.
	/// </summary>
	public const string UIHeroAdvance = "pre_ui_hero_Advance";
	public const string UITip = "pre_ui_tip";
	public const string UIHeroStrengResult = "pre_ui_hero_streng_result";	//英雄强化结果UI
	public const string UIHeroTeam = "pre_ui_hero_team";
	public const string UIHeroUpStar = "pre_ui_hero_up_star";//英雄升星
	public const string UIHeroUpStarResult = "pre_ui_hero_up_star_result";//英雄升星成功结果
	#endregion
	#region 英雄背包
	public const string UIBagUI = "pre_ui_bag_new"; //背包界面
	/// <summary>
	/// Its inline label matches UIBagUI's, but its value is pre_ui_bag_sell, a separate name; the
	/// value, not the label, decides what is named.
	/// </summary>
	public const string UIBagSell = "pre_ui_bag_sell"; //背包界面
	public const string UIBagUse = "pre_ui_bag_item_use"; //使用物品界面
	public const string UIBagDetail = "pre_ui_bag_item_detail"; //物品详情界面
	#endregion
	public const string UIGainWayUI = "pre_ui_gain_way_tips";	//获取途径界面
	#region 任务
	public const string UITaskShopUI = "pre_ui_task_shop_ui";	//任务商店界面
	public const string UITaskMainUI = "pre_ui_task_main";	//任务主界面
	#endregion
	#region 英雄装备
	/// <summary>
	/// The member name has a lower-case b, unlike UIBagUse and UIBagDetail; C# identifiers are
	/// case-sensitive, so references must spell it UIbagEquip.
	/// </summary>
	public const string UIbagEquip = "pre_ui_bag_item_equip"; //使用装备界面
#endregion
	#region 恭喜获得
	/// <summary>
	/// The five gain boxes share the pre_ui_com_gain_ stem and differ only in the kind before _box:
	/// goods, hero, weapon, funnel, wing.
	/// </summary>
	public const string UIGainGoodsBox = "pre_ui_com_gain_goods_box"; //获得物品界面
	public const string UIGainHeroBox = "pre_ui_com_gain_hero_box"; //获得英雄界面
	public const string UIGainWeaponBox = "pre_ui_com_gain_weapon_box"; //获得武器界面
    public const string UIGainFunnelBox = "pre_ui_com_gain_funnel_box"; //获得炮台界面
    public const string UIGainWingBox = "pre_ui_com_gain_wing_box";//获得机翼界面
    #endregion
	
	#region 武器
	/// <summary>
	/// Weapon screens share the pre_ui_weapon_ stem; UIWeaponUpStar here (pre_ui_weapon_up_star)
	/// and UIWeaponUpStarResultOK further down (pre_ui_weapon_UpStar) differ only in case and
	/// underscores, yet they are distinct strings.
	/// </summary>
	public const string UIWeaponMenu = "pre_ui_weapon_menu";
	public const string UIWeaponSelect = "pre_ui_weapon_select";
	public const string UIWeaponLottery = "pre_ui_weapon_lottery";
	public const string UIWeaponBook = "pre_ui_weapon_book";
	public const string UIWeaponUI = "pre_ui_weapon_ui";
	public const string UIWeaponEquip = "pre_ui_weapon_equip";
	public const string UIWeaponUpStar = "pre_ui_weapon_up_star";
	/// <summary>
	/// Not the same value as UIWeaponUpStarResultOK, although both carry an up-star success label;
	/// each names its own resource.
	/// </summary>
	public const string UIWeaponUpStarOK = "pre_ui_weapon_up_star_ok";//武器升星成功UI场景
	public const string UIWeaponTip = "pre_ui_weapon_tip";
	#endregion
	#region Game UI
	public const string FightUI = "pre_ui_fight_ui";//战斗界面
	public const string FightTipsUI = "pre_ui_fight_tips_ui";//boss预警界面
	public const string FightSettlementUI = "pre_ui_settlement";
    public const string FightNumMan = "pre_ui_fight_num_man";
    public const string FightActiveUI = "pre_ui_fight_active_ui";
	#endregion

	#region 社交
	public const string FriendUI = "pre_ui_friends";
	public const string JoinUnionUI = "pre_ui_union_join";
	public const string UnionMainUI = "pre_ui_union_main";
	public const string UnionPrayUI = "pre_ui_union_pray";
	public const string UnionTipUI = "pre_ui_union_tip";
	#endregion

	#region 结算界面
	// 胜利
	public const string FightWinUI = "pre_ui_fight_win";
	//副本一次通关后，连续挑战胜利UI
	public const string FightWinUI2 = "pre_ui_fight_win2";

	public const string ActivityWinUI = "pre_ui_activity_win";
	// 失败
	public const string FightResultUI = "pre_ui_fight_result";

	/// <summary>
	/// FightResultUI, just above, also sits under the failure note; the two values differ and name
	/// separate resources.
	/// </summary>
	public const string FightFailUI = "pre_ui_fight_fail";
	/// <summary>
	/// The value ends in _result although the member name ends in OKUI; only the value matters when
	/// the name is used.
	/// </summary>
	public const string WipeDungeonOKUI = "pre_ui_wipe_dungeon_result";
	#endregion
	#region 商店
	public const string UIShopUI = "pre_ui_shop_ui";//商人
	public const string UIUnionShopUI = "pre_ui_union_shop";//公会商店
	public const string UIFashionShopUI = "pre_ui_fashion_shop";//时装商店
	public const string UIShopBlackUI = "pre_ui_black_market";//黑市商人
	/// <summary>
	/// The member says Vip while the value says rarity_shop; as elsewhere, the value is the name
	/// that is used.
	/// </summary>
	public const string UIVipShopUI = "pre_ui_rarity_shop";//稀有商店
	public const string UIPayUI = "pre_ui_pay";//商店界面
	public const string UIGrowFundUI = "pre_ui_grow_fund";//成长基金
	/// <summary>
	/// The member says Charge while the value reads change_shop; both spellings stay as written,
	/// since changing the value changes which resource is named.
	/// </summary>
	public const string UIChargeShopUI = "pre_ui_change_shop";//充值界面
	#endregion
	#region 公用UI
	/// <summary>
	/// Shared dialogs; UIGoodsTip, UIBagTip and UIVitalityTip all use the pre_ui_..._tips form with
	/// a plural s, unlike UITip's pre_ui_tip.
	/// </summary>
	public const string UIShopGoodsBuy = "pre_ui_shop_goods_buy";//物品购买
	public const string UIGoodsTip = "pre_ui_goods_tips";
	public const string UIBagTip = "pre_ui_bag_tips";
	public const string UIVitalityTip = "pre_ui_vitality_tips";
	#endregion
	
	#region 天梯排行
	/// <summary>
	/// Ladder screens share the pre_ui_pk_ stem; UIPKMain's pre_ui_pk_main differs from this
	/// pre_ui_pk, so the two are separate names.
	/// </summary>
	public const string UIPKUI = "pre_ui_pk";//天梯界面
	public const string UIPKDetail = "pre_ui_pk_detail";//天梯角色信息
	public const string UIPKSelect = "pre_ui_pk_select";//天梯战斗人物选择
	public const string UIPKStore = "pre_ui_pk_store";//天梯商店
	public const string UIPKMode = "pre_ui_pk_mode";//天梯英雄选择
	public const string UIPKMain = "pre_ui_pk_main";//天梯
	#endregion
	
	#region 系统设置
	/// <summary>
	/// The value runs main and ui together as mainui, unlike the pre_ui_x_ui form of UIShopUI or
	/// FightUI.
	/// </summary>
	public const string UIMain = "pre_ui_mainui";
	public const string UISysSetting = "pre_ui_setting";
	public const string UISysTeamMes = "pre_ui_team_mes";
	public const string UIRoleMes = "pre_ui_role_mes";
    public const string UIRoleChangeName = "pre_ui_role_change_name";
    /// <summary>
    /// UIRoleSkill, UIRoleSkillMain and UIRoleSkillNew are three distinct values built on
    /// pre_ui_role_skill, the last two with _main and _new appended.
    /// </summary>
    public const string UIRoleSkill = "pre_ui_role_skill";
	public const string UIRoleSkillMain = "pre_ui_role_skill_main";
	public const string UIRoleSkillNew = "pre_ui_role_skill_new";
	public const string UIRoleCreate = "pre_ui_role_create";
	#endregion
	#region 竞技场
	public const string UIPVPUI = "pre_ui_pvp_ui";//对戦界面
	public const string UIPVPRank = "pre_ui_pvp_rank";
	public const string UIPVPHero = "pre_ui_pvp_hero";
	public const string UIPVPTimeReward = "pre_ui_pvp_reward_ui";
	public const string UILookRoleUI = "pre_ui_main_look_other";//查看别人属性界面
	#endregion
	#region 公会
	/// <summary>
	/// The value keeps camel case in weekTask, so, as with pre_ui_hero_Advance, the case has to be
	/// kept.
	/// </summary>
	public const string UIWeekTaskUI = "pre_ui_weekTask_ui";//公会任务
	public const string UISuperGiftUI = "pre_ui_super_gift";//超值礼包
	public const string UIAllianceUI = "pre_ui_alliance_task";//一触即发
	public const string UIUnionTaskUI = "pre_ui_union_task";
	public const string UIWarShopUI = "pre_ui_war_shop";
	public const string UIGoldMinTage = "pre_ui_mintage";//铸币
	#endregion
	#region 英雄
	public const string UIHeroUI = "pre_ui_hero_ui"; //英雄界面
	public const string UIHeroEquipUI = "pre_ui_hero_equip"; //英雄装备界面
	public const string UIHeroMain = "pre_ui_hero_main";//英雄操作主界面
	/// <summary>
	/// The value adds a 2 to UIHeroDetail's pre_ui_hero_detail, so the two members name different
	/// resources.
	/// </summary>
	public const string UIHeroDetailT = "pre_ui_hero_detail2";//英雄详情界面(替补无技能页)
	#endregion
	#region 武器界面
	/// <summary>
	/// These three values keep upper-case Streng, Succeed, Lose and UpStar segments and are
	/// separate from the lower-case up_star names in the earlier weapon region.
	/// </summary>
	public const string UIWeaponStrengSucceed = "pre_ui_weapon_Streng_Succeed";//强化成功界面
	public const string UIWeaponStrengLose = "pre_ui_weapon_Streng_Lose";//强化失败界面
	public const string UIWeaponUpStarResultOK = "pre_ui_weapon_UpStar";//升星成功界面
	#endregion
	#region 任务界面
	public const string UIDailyTaskUI = "pre_ui_daily_task_ui";//每日任务
	public const string UIAssistTaskUI = "pre_ui_assist_task_ui";//支线任务
	public const string UIDailyAchiveUI = "pre_ui_daily_achive_ui";//成就
	#endregion
	#region 炼金术
	public const string UITempleUI = "pre_ui_temple_ui";
	public const string UITempleResult = "pre_ui_temple_result";
	public const string UITempleExchange = "pre_ui_temple_exchange";
	public const string UITempleSelectHero = "pre_ui_temple_select_hero";
	public const string UITempleTeamEnter = "pre_ui_temple_team_enter";
	#endregion
	#region 装备
	public const string UIDrawUI = "pre_ui_draw_ui";// 装备界面
	public const string UIDrawResultUI = "pre_ui_draw_result";	//装备抽卡
	public const string UIPlayerTeamUp = "pre_ui_hero_team_up";//玩家升级
	#endregion
	#region 对话NPC系统
	public const string UIDialogUI = "pre_ui_dialog_ui";//对话主界面
	public const string UINpcDialogUI = "pre_ui_npc_dialog_ui";//NPC对话界面
	#endregion
	#region 引导
	public const string UIGuid = "pre_ui_guid";//引导界面
	#endregion
    #region //任务活跃任务
    /// <summary>
    /// The text after #region on the line above, slashes included, only labels the region; the
    /// constant below it compiles as usual.
    /// </summary>
    public const string UITaskActive = "pre_ui_daily_vitality_ui";
    #endregion
    #region //引导界面
    public const string UIGrowUpBook = "pre_ui_grow_up_book";
    #endregion
	#region 预加载场景(必须的UI)
	/// <summary>
	/// Both loading values repeat pre after pre_ui_ (pre_ui_pre_...), and the fight one keeps camel
	/// case in fightPreloading.
	/// </summary>
	public const string UIPreLoading = "pre_ui_pre_preloading";
	public const string UIPreFightLoading = "pre_ui_pre_fightPreloading";
	#endregion
	#region 角色装备相关
	/// <summary>
	/// UIroleEquipOperate and UIEquipUI hold the same string, pre_ui_role_equip_new, so either name
	/// reaches one resource; editing only one of the two values would split them.
	/// </summary>
	public const string UIroleEquipOperate = "pre_ui_role_equip_new";
	public const string UIEquipUI = "pre_ui_role_equip_new";
	#endregion
	#region 远征军相关
	public const string UIWarEnter =  "pre_ui_war_enter";
	public const string UIWarResult = "pre_ui_war_result";
	#endregion
	#region 组队
	public const string UITeamRoom = "pre_ui_team_room";//组队邀请組隊中界面		
	public const string UITeamDetail = "pre_ui_team_detail";//组队招募界面
	public const string UITeamPSD = "pre_ui_team_psd";//输入密码界面
	public const string UITeamHero = "pre_ui_team_hero";//英雄选择界面
	public const string UITeamFriend = "pre_ui_team_friend";//好友邀请界面
	#endregion
	#region 炮台 界面
	public const string UIDefResult = "pre_ui_def_result";	// 炮台副本界面
	#endregion
	#region 悬赏任务
	public const string UIOfferReward = "pre_ui_offer_reward_ui";
	#endregion
	#region 件炮
	public const string UIFunnel = "pre_ui_funnel_ui";
    #endregion
    #region 机翼
    public const string UIWing = "pre_ui_role_wing";
    #endregion
    #region 交易所
    public const string UIMarket = "pre_ui_deal_place";
	#endregion
	#region 世界队伍
	/// <summary>
	/// The world-team screens all share pre_ui_world_team_; UIWorldTeamDetailUI and
	/// UIWorldTeamDetailNull are separate names for the two detail states.
	/// </summary>
	public const string UIWorldTeamSet = "pre_ui_world_team_set";//计划组队设置界面
	public const string UIWorldTeamUI = "pre_ui_world_team_ui";//世界队伍界面
	public const string UIWorldTeamDetailUI = "pre_ui_world_team_detail_ui";//现有计划界面
	public const string UIWorldTeamDetailNull = "pre_ui_world_team_detail_null";//暂无计划界面
	public const string UIWorldTeamFriend = "pre_ui_world_team_friend";//世界队伍邀请界面
	public const string UIWorldTeamMapUI = "pre_ui_world_team_map_ui";//世界队伍地图选择界面
	public const string UIWorldTeamBox = "pre_ui_world_team_box";//翻开宝箱界面
	#endregion
	#region 挂机
	public const string UIOffLineRewardUI = "pre_ui_offline_reward";
	#endregion
	#region 任务赚钱进度条
	public const string UITaskGoodProBar = "pre_ui_taskgood_probar";
	#endregion
	#region 远征军引导相关
	public const string UIWarGuidUI = "pre_ui_war_guid";
	#endregion
	#region 选择奖励的界面
	public const string UIRewardSelect = "pre_ui_reward_select";
	#endregion

	/// <summary>
	/// 远征boss消失地刺特效
	/// </summary>
	public const string SpawnEffectAir = "spawnEnemyEffectAir";
	/// <summary>
	/// Ground counterpart of SpawnEffectAir; both are camel-case effect names without pre_ui_, and
	/// this is the last member inside the outer preload region.
	/// </summary>
	public const string SpawnEffectGround = "spawnEnemyEffectGround";
    #endregion

    
    /// <summary>
    /// The value equals its own member name and ends with no underscore, so appended text joins
    /// directly: JumpPointRes + 1 gives JumpPointRes1.
    /// </summary>
    public const string JumpPointRes = "JumpPointRes";	// 跳转点预设名称前缀
	/// <summary>
	/// From here on, most members are data-table keys ending in _bin; they come after the outer
	/// region closes, so they sit outside it.
	/// </summary>
	public const string PlayerHeadConfig = "data_player_head_bin";
	public const string HeroConfig = "herodata_bin";
	public const string HeroStreng = "hero_streng_bin";
	public const string GrowFundConfig = "data_grow_fund_bin";
	/// <summary>
	/// One of several table keys with no _bin ending, such as pk_type, specialDungeonAction,
	/// temple_exchange_config, pk_map_configs and main_map_config; each is used exactly as written.
	/// </summary>
	public const string ItemConfig = "item_data";//物品配置档
	public const string WeaponSuccessConfig = "weapon_success_config_bin";//幸运武器配置档
	public const string HeroLvExp = "hero_lv_exp_bin";	// 英雄等级经验
	public const string HeroEquipConfig = "hero_equip_bin";	// 英雄装备配置信息
	public const string GoodsDrawData = "goods_draw_data_bin";	// 装备抽卡数据

	public const string ConfigDungeon = "dungeon_bin";	// 副本配置文件
	public const string PKRewardConfig = "pk_reward_bin";// 排位赛配
	public const string PKTypeConfig = "pk_type";

	public const string MonsterConfig = "monsterData_bin"; // 怪物属性值档
    public const string DiamondAddConfig = "diamond_add_bin";//["data_resources"]钻石加成配置档
	
	// #5 商店
	public const string ShopGoodsConfig = "shop_goods_bin";//商品配置档
	/// <summary>
	/// Refresh data uses two keys, shop_goods_refresh_bin and shop_fresh_time_bin; the second
	/// member is spelled Shopfresh with a lower-case f.
	/// </summary>
	public const string ShopGoodsRefreshConfig = "shop_goods_refresh_bin"; // 商品刷新配置
	public const string ShopfreshTimeConfig ="shop_fresh_time_bin"; // 商店刷新时间配置
	
	public const string ShopGoodsGiftConfig = "shop_goods_gift_bin";//礼包商品配置档
	public const string WarShopConfig = "war_shop_bin";			// 军团商城
	public const string BagOpenConfig = "bag_open_bin";		
	public const string MapPosConfig = "map_pos_config_bin";
	public const string UserLvConfig = "user_lv_config_bin";
	public const string ActivityDungeonConfig = "activeDungeon_bin";//活动副本
	public const string AIConfig = "ai_config_bin";//ai配置信息
	/// <summary>
	/// The value spells cconfig with a doubled c and names the table only in that exact form.
	/// </summary>
	public const string CommonConfig = "common_cconfig_bin";//常量配置信息
	public const string GoldBuyConfig = "data_buy_gold_bin";//能购买的金币
	public const string TaskTargetConfig = "task_target_config_bin";
	public const string DescTemplateConfig = "desc_template_config_bin"; // 描述模板
	public const string TipsDescConfig = "tips_desc_config_bin";
	public const string DefDungeonSettingConfig = "def_dungeon_setting_config_bin";
	public const string WarMonConfig = "war_mon_config_bin";
	/// <summary>
	/// Shares the pre_ui_ start of the screen names although it sits among table keys; where a
	/// member sits in the class has no effect.
	/// </summary>
	public const string MessageBox = "pre_ui_message_box"; // 消息框界面
	/// <summary>
	/// Ends in an underscore, so appending an id gives a full name: icon_hero_ + 1001 gives
	/// icon_hero_1001. The other icon_ prefixes below work the same way.
	/// </summary>
	public const string UIHeroIcon = "icon_hero_"; // 英雄图标前缀
	/// <summary>
	/// UIHeroModle and UIRoleModel hold the same prefix, model_hero_, so a hero model and a role
	/// model built from the same id, say 5, both become model_hero_5.
	/// </summary>
	public const string UIHeroModle = "model_hero_"; // 英雄建模地址
	public const string UIRoleModel = "model_hero_"; // 人物建模地址
	// #13 武器
	public const string UIWeaponIcon = "icon_weapon_"; // 武器图标
	/// <summary>
	/// Shorter than UIWeaponIcon's icon_weapon_, so one id yields two names: 7 gives weapon_7 here
	/// and icon_weapon_7 there.
	/// </summary>
	public const string UISmallWeaponIcon = "weapon_";	// 武器小头像
	
	public const string UIGoodsIcon = "icon_goods_"; // 物品图标
	public const string UISkillIcon = "icon_skill_"; // 技能图标
	public const string UIMonsterIcon = "icon_monster_";//怪物头像
										
	public const string UIDungeonIcon = "icon_dungeon_";//关卡头像
	/// <summary>
	/// Starts with UIDungeonIcon's whole prefix, so icon_dungeon_ + buff_3 and icon_dungeon_buff_ +
	/// 3 both give icon_dungeon_buff_3.
	/// </summary>
	public const string UIDungeonBuffIcon = "icon_dungeon_buff_";//关卡头像
	public const string UIPlayerIcon = "icon_player_";//玩家头像
	//武器
	public const string WeaponConfig = "weapon_config_bin";//武器属性配置文件
	public const string WeaponModelConfig = "weapon_model_bin";//武器外观配置档
	public const string WeaponAttrConfig = "weapon_attr_config_bin";//武器属性配置档
	//技能
	public const string ActiveSkillConfig = "active_skill_bin";//主动技能配置档
	public const string ActiveConfig = "active_data_bin";//动作配置档
	public const string ProtoStruct = "protostruct";
	public const string PassiveSkillConfig = "passive_skill_bin";//被动技能配置档
	//闯关配置档
	public const string DungeonMapConfig = "level_map_configs_bin";//闯关时地图配置档
	public const string BuffConfig = "data_buff_bin";//Buff配置档
	public const string DungeonBuff = "dungeon_buff_bin";//闯关buff配置档
	//色系
	public const string DataColor = "data_color_bin";//色系配置的档
	public const string SysUserConfig = "sys_user_config_bin";//强化开启
	public const string MilitartNamesConfig = "hero_military_name_bin";//英雄军分衔
	public const string ConstantConfig = "constant_config_bin";//常量配置档
	public const string EffectConfig = "effect_config_bin";//特效配置档
	
	public const string DailySignData = "dailySign_data_bin"; // 每日签到
	public const string DailyTaskConfig	= "daily_task_bin";	// 每日任务
	public const string DailySystemConfig = "daily_system_config_bin";
	public const string LoseHelperConfig = "lose_helper_bin";
	public const string SpecialDungeonActionConfig = "specialDungeonAction";
	//炼金术
	public const string TempleConfig = "temple_config_bin";
	/// <summary>
	/// Not to be confused with UITempleExchange: this is a table key, and that one is the
	/// pre_ui_temple_exchange screen.
	/// </summary>
	public const string TempleExchange = "temple_exchange_config"; // 转换关系的配置
	public const string GoodsDrawCostConfig = "goods_draw_cost_config_bin";
	//引导
	public const string GuidConfig = "guid_bin";//引导配置文件
	public const string GuidStepConfig = "guid_step_bin";//引导步骤配置文件
	public const string GuidStartStr = "guid_start";


	//对话系统
	public const string NPCQuestInfoConfig = "npc_quest_info_config_bin";//NPC引导操作信息

	//炮台
	public const string FunnelConfig = "funnel_config_bin";
	/// <summary>
	/// The value starts with pao_ while its two neighbours start with funnel_, so the three funnel
	/// keys do not share one stem.
	/// </summary>
	public const string FunnelAttrConfig = "pao_attr_config_bin";
	public const string FunnelUpLvConfig = "funnel_grow_config_bin";

    //机翼
    public const string WingConfig = "wing_config_bin";
    public const string WingImprintConfig = "wing_imprint_config_bin";
    public const string WingUpStarConfig = "wing_upstar_config_bin";

	#region atlas大图集文件夹
	//武器大图集
	public const string AtlasWeaponIcon = "pre_ui_com_icon_atlas";
	//英雄大图集
	public const string AtlasHeroIcon = "pre_ui_com_hero_icon_atlas";
	//物品大图集
	public const string AtlasGoodsIcon = "pre_ui_com_item_icon_atlas";
	//图标大图集
	public const string AtlasCommonIcon = "pre_ui_com_icon_atlas";
	//怪物头像大图集
	public const string AtlasMonsterIcon = "pre_ui_com_monster_icon_atlas";
	//技能头像大图集
	public const string AtlasSkillIcon = "pre_ui_com_skill_icon_atlas";
	//战斗buff
	public const string AtlasDungeonBuff = "pre_ui_com_dungeonbuff_icon_atlas";
	//玩家头像大图集
	public const string AtlasPlayerIcon = "pre_ui_com_player_icon_atlas";
    //机翼头像大图集
    public const string AtlasWingIcon = "pre_ui_com_wing_icon_atlas";
    #endregion
    //设置
    public const string ChatSettingUI = "pre_ui_chat_setting";
	//军装
	public const string EquipMilitaryUI = "pre_ui_military_ui";
	//装备穿戴
	public const string WearEquipeUI = "pre_ui_equip_choose_ui";
	//装备合成
	public const string ComposeEquipUI = "pre_ui_equipSynthetic_ui";
	/// <summary>
	/// A separate equipment screen name, distinct from the pre_ui_role_equip_new value shared by
	/// UIEquipUI and UIroleEquipOperate.
	/// </summary>
	public const string UIEquipMain = "pre_ui_equip_main"; //装备界面
	//PK地图配置
	public const string PKMapConfig = "pk_map_configs";
	public const string VIPRightTemplate = "vipRightTemplate_bin";

	/// <summary>
	/// The member name starts lower-case; C# identifiers are case-sensitive, so it is referenced as
	/// prepareWarUI.
	/// </summary>
	public const string prepareWarUI = "pre_ui_prepare_war_ui";

	/// <summary>
	/// Another prefix ending in an underscore: sound_gun_ + 12 gives sound_gun_12.
	/// </summary>
	public const string SoundGun = "sound_gun_";

    public const string DailyCheckUI = "pre_ui_daily_check";
    public const string GiftUI = "pre_ui_gift";
    public const string LoseHelperUI = "pre_ui_lose_helper";
	public const string LoseHelperGuidUI = "pre_ui_lose_help_guid";

    public const string ActivityGiftUI = "pre_ui_activity_gift";
    /// <summary>
    /// The value is pre_ui_active, distinct from FightActiveUI's pre_ui_fight_active_ui despite the
    /// shared word.
    /// </summary>
    public const string ShowRewardUI = "pre_ui_active";
    public const string GrowTaskUI = "pre_ui_grow_task";
	public const string FirstPayUI = "pre_ui_first_pay";
    public const string LoginGiftUI = "pre_ui_login_gift";


    #region 世界等级
    public const string UIWorldLv = "pre_ui_world_lv";
    public const string WorldLvConfig = "data_world_lv_bin";
    #endregion
    #region 金币副本
    /// <summary>
    /// The same region title appears again later around MoneyDungeonConfig; regions affect only the
    /// editor, so the two groups are independent.
    /// </summary>
    public const string MoneyDungeonUI = "pre_ui_fight_moneyDungeon_ui";
    #endregion
    #region 排行榜
    public const string TopListUI = "pre_ui_top_list";
    #endregion
    #region 邮件
    public const string MailUI = "pre_ui_mail";
    #endregion
    #region 聊天
    public const string ChatUI = "pre_ui_chat";
    public const string ChatUIParent = "pre_ui_chat_parent";
    /// <summary>
    /// The value is pre_ui_chatmail with no underscore, unlike MailUI's pre_ui_mail.
    /// </summary>
    public const string ChatMailUI = "pre_ui_chatmail";
    public const string ChatTipUI = "pre_ui_chat_tip";
    #endregion

	#region 分享
	/// <summary>
	/// The share tips follow pre_ui_&lt;kind&gt;_share_tip; with wing as the kind, the value is
	/// pre_ui_wing_share_tip.
	/// </summary>
	public const string TitleShareTip = "pre_ui_title_share_tip";
	public const string SkillShareTip = "pre_ui_skill_share_tip";
	public const string TaskShareTip ="pre_ui_task_share_tip";
	public const string HeroShareTip ="pre_ui_hero_share_tip";
    public const string WingShareTip = "pre_ui_wing_share_tip";
    public const string EquipShareTip = "pre_ui_equip_share_tip";
    public const string FunnelShareTip = "pre_ui_funnel_share_tip";
	#endregion

	#region 活动副本限制信息
	/// <summary>
	/// Shares the activeDungeon stem with ActivityDungeonConfig's activeDungeon_bin but is a
	/// separate table key.
	/// </summary>
	public const string ActivityLimitConfig = "activeDungeonLimit_bin";
	#endregion

	// 推荐装备在地面上的脚下光效
	public const string EliteFootLight = "eliteFootLight";

	#region 物资副本
	/// <summary>
	/// This value says goodsDungeon and ExpDungeonUI's says dungeon_exp, so these dungeon screens
	/// and MoneyDungeonUI follow no single pattern.
	/// </summary>
	public const string ItemDungeonUI = "pre_ui_fight_goodsDungeon_ui";
	#endregion
	#region 经验副本
	public const string ExpDungeonUI = "pre_ui_fight_dungeon_exp_ui";
	#endregion
	
	#region 训练
	public const string TrainingConfig = "training_config_bin";
	public const string TrainingUI = "pre_ui_training_ui";
	#endregion

	#region 场景道具掉落表
	public const string SceneDropConfig = "scene_goods_drop_data_bin";
	#endregion

	#region 邮件配置表
	public const string EmailConfig = "email_bin";
	#endregion

	#region 主城地图位置
	public const string MainMapConfig = "main_map_config";
	public const string UnionMapNpcConfig = "union_map_npc_config";
	#endregion

    #region 军团兑换
    public const string UnionExchangeConfig = "union_exchange_config_bin";
    #endregion

    #region 人物头上物品
    public const string RoleConfig = "role_config_bin";
    public const string RoleTitleConfig = "role_title_config_bin";
    #endregion

    #region 物品样式配置
    public const string GoodsStyleConfig = "item_data_style_bin";
    #endregion

    #region boss技能顺序
    public const string BossSkillSequence = "boss_skill_sequence_bin";
    #endregion

	#region 副本奖励
	public const string IronDungeonRewardConfig = "Iron_DungeonRewardConfig_bin";
	#endregion

    #region AI行为
    public const string AIActionItem = "ai_action_item_bin";
    #endregion

    #region 武器解锁配置
    /// <summary>
    /// Despite the UI start of its name, this holds a _bin table key, not a pre_ui_ screen name.
    /// </summary>
    public const string UIWeaponUnlock = "weapon_unlock_bin";
    #endregion

    #region 人物装备强化
    /// <summary>
    /// Also named like a screen, but it holds equip_streng, a key without _bin; EquipStarConfig's
    /// equip_star lacks _bin as well, while EquipGrowConfig's value has it.
    /// </summary>
    public const string UIRoleEquipStreng = "equip_streng";
    #endregion

    #region 炼金术怪物配置
    public const string TempleMonster = "temple_monster_bin";
    #endregion

	#region 活动副本提示界面
	public const string ActivityPrepareUI = "pre_ui_activity_dungeon";
	#endregion

	#region 宝箱位置设定
	public const string TreasureBoxPosInfo = "treasure_box_pos";
	#endregion

	#region 游戏任务
	public const string FightTargetUI = "pre_ui_fight_target";
	#endregion

	#region 活动描述
	public const string ActivityDescConfig = "activeDescription_bin";
	#endregion

    #region 武器专精
    public const string WeaponSpecialty = "weapon_specialty_bin";
    #endregion

    #region 装备
    public const string EquipGrowConfig = "equip_grow_bin";
    public const string EquipStarConfig = "equip_star";
    #endregion

    #region 系统聊天
    public const string SystemChatConfig = "system_speak_bin";
    public const string SystemNoticeConfig = "system_notice_bin";
    #endregion
    #region 队伍
    public const string TeamTargetConfig = "team_target_config_bin";
    #endregion

    #region 队伍副本地图
    public const string DungeonMapUI = "pre_ui_dungeon_map";
    #endregion

    #region 怪物变种
    public const string VariationConfig = "mon_variation_bin";
    #endregion

	#region 剧情副本奖励
    public const string DramaDungeonRewardConfig = "dungeonReward_bin"; 
	#endregion

	#region 物品获得途径
	public const string GoodsGainWay = "goods_gain_way_bin"; 
	#endregion

	#region 礼包
	/// <summary>
	/// giftConfig, showRewardConfig, mainQuestConfig, offerRewardConfig and growUpBookConfig start
	/// lower-case, unlike most members, so references must match that case.
	/// </summary>
	public const string giftConfig = "gift_config_bin";
	#endregion

    #region 展示奖励
    public const string showRewardConfig = "show_reward_config_bin";
    #endregion

    #region 主线任务
    public const string mainQuestConfig = "main_quest_config_bin";
    #endregion

    #region 悬赏任务配置
    public const string offerRewardConfig = "offer_reward_config_bin";
    #endregion

    #region 引导配置
    public const string growUpBookConfig = "grow_up_book_bin";
    #endregion

    #region 活动帮助配置
    public const string HelperConfig = "helper_config_bin";
    #endregion

    #region 工会地图
    public const string GameMapConfig = "game_map_config_bin";
    #endregion

    #region 工会地图怪物
    public const string GameMapMonConfig = "game_map_mon_bin";
    #endregion

    #region 工会地图怪物组
    public const string GameMapMonPointConfig = "game_map_mon_point_bin";
    #endregion

    #region 金币副本
    public const string MoneyDungeonConfig = "MoneyDungeon_bin";
	public const string IronDungeonSetting = "IronDungeonSetting_bin";
    #endregion

    #region 英雄挑战
    public const string HeroChallengeConfig = "heroChallenge_bin";
    public const string HeroChallengeUI = "pre_ui_hero_challenge";
    #endregion

    #region 每日活动
    public const string DailyActivityUI = "pre_ui_daily_system";
    public const string DailySystemUI = "pre_ui_daily_system_play";
    #endregion

    #region 组队副本地图
    /// <summary>
    /// Of the two team-dungeon keys, only TeamDungeonConfig's value ends in _bin.
    /// </summary>
    public const string TeamDungeonPosConfig = "team_dungeon_pos_configs";
    public const string TeamDungeonConfig = "team_dungeon_configs_bin";
    #endregion

    #region 军团配置
    public const string UnionConfig = "union_config_bin";
    #endregion

    #region 组队决战
    public const string TeamBattleUI = "pre_ui_team_battle";
    #endregion

    #region 获取三星条件
    public const string GainStarConditionConfig = "gainStarCondition_bin";
    #endregion

    #region 炮台副本
    /// <summary>
    /// Unrelated in value to FightEndUI's fightEnd; this one uses the pre_ui_ form.
    /// </summary>
    public const string FightEndDrawUI = "pre_ui_fight_end_draw";
	#endregion

	#region 购买扫荡次数
	public const string BuySweepTimesUI = "pre_ui_buy_sweep_times_ui";
	#endregion

	#region
	/// <summary>
	/// Distinct from DefDungeonSettingConfig's def_dungeon_setting_config_bin; the two share a stem
	/// but are different strings.
	/// </summary>
	public const string DefConfig = "def_dungeon_config_bin";
	#endregion

	#region
	public const string FlagBuffConfig = "flag_buff_bin";
	#endregion

	#region 创建、选择队伍
	public const string TeamHallUI = "pre_ui_team_hall";
	public const string CreateTeamUI = "pre_ui_create_team";
	#endregion

	#region 怒气
	public const string GunRageEffect = "gunRageEffect";

	#endregion

	#region 提示去充值界面
	public const string ToChargeUI = "pre_ui_tocharge_tips_ui";
	#endregion
	
	#region 购买界面
	public const string BuyEnterUI = "pre_ui_buy_enter_ui";
	#endregion
	
	#region 怒气图片
	/// <summary>
	/// Like GunRageEffect, a camel-case value with no pre_ui_ or _bin marker, and here the value
	/// equals the member name.
	/// </summary>
	public const string RagePic = "RagePic";
	#endregion
	
	#region 三星达成场景
	public const string ThreeStarInfoUI = "pre_ui_three_star_info";
	#endregion

	#region 预告函
	public const string PredictionConfig = "prediction_config_bin";
	#endregion

	#region 图表
	public const string ChartConfig = "chart_config_bin";
	#endregion
	
	#region 祈愿
	public const string UnionPrayConfig = "data_union_pray_bin";
	#endregion
	
	#region 出击页面
	/// <summary>
	/// Members in this region use upper-case snake names, unlike the rest of the class, but their
	/// values still follow pre_ui_.
	/// </summary>
	public const string STRIKE_UI = "pre_ui_strike_ui";
	public const string STRIKE_SELECT_LV_UI = "pre_ui_select_strike_lv";
	public const string BULLET_DETAIL_UI = "pre_ui_bullet_detail";
	public const string BUY_BULLET_UI = "pre_ui_buy_bullets";
	
	#endregion

	#region 陷阱配置信息
	public const string TrapConfig = "trap_config_bin";
	#endregion

}
