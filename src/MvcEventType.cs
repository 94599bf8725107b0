/// <summary>
/// Holds the string keys that name events for the dispatcher, grouped by game feature. A listener
/// added with one of these constants only receives events whose type is the identical string,
/// because the dispatcher's dictionary compares whole keys with case. As const fields, the values
/// are copied into every caller when it compiles, so editing a value needs a rebuild of all code
/// that uses it. Matching uses the values, not the constant names, and several values differ from
/// their names in wording or case.
/// </summary>
public class MvcEventType
{
    #region CHAT
    /// <summary>
    /// The chat region here has one key. The larger chat groups further down are separate
    /// constants, and a listener on one key receives nothing sent under another.
    /// </summary>
    public const string OTHER_SAY = "other_say";
    #endregion

    #region PLAYER
    /// <summary>
    /// The constant name mixes case, but the value is lower case; code that builds a type string by
    /// hand must use the value, since matching never sees the constant name.
    /// </summary>
    public const string Other_Data_Fresh = "other_data_fresh";
    public const string PLAYER_HP_MP_CHANGE = "player_hp_mp_change";
    #endregion

    #region GAME
    /// <summary>
    /// Registering with MvcEventType.GameModeChange rather than retyping the text keeps the
    /// listener and the dispatch point on the same key if the value is edited.
    /// </summary>
    public const string GameModeChange = "game_mode_change";
    #endregion

    #region  Login
    /// <summary>
    /// Only the exact value matches: an event whose type reads login_OK would not reach listeners
    /// added for this key, because string keys are compared with case.
    /// </summary>
    public const string LoginOK = "login_ok";
    #endregion

    #region APP内事件

    /// <summary>
    /// EnterDungeon and EnterActivityDungeon are separate keys; one dispatch reaches only the
    /// listeners of its own key, never both.
    /// </summary>
    public const string EnterDungeon = "enter_dungeon";
    public const string EnterActivityDungeon = "enter_activity_dungeon";
    public const string EnterMainMap = "enter_main_map";
    public const string LoadedNewMap = "loaded_new_map";
    public const string BeginFightMap = "begin_fight_map";
    public const string RoleCreate = "role_create";
    public const string InitDungeonAction = "init_dungeon_action";
    /// <summary>
    /// The value for this start key lacks the word start, and the finish key below uses a shortened
    /// form, so searching for these events needs their values.
    /// </summary>
    public const string EnterNextLevelStart = "enter_next_level";

    public const string EnterNextLevelFinish = "enter_next_finish";
    public const string EnterTest = "enter_test";

    public const string EnterMapOK = "enter_map_ok";
    public const string FightResult = "fight_result";
    public const string FightStop = "fight_stop";
    public const string FightQuit = "fight_quit";
    public const string FightAutoChange = "fight_auto_change";
    public const string AutoFindMonChange = "find_mon_auto_change";
    public const string FightContinue = "fight_continue";
    public const string FightReadyEndFinish = "fight_ready_end_finish";
    public const string FightRewardResult = "fight_reward_result";
    public const string FightEndFinish = "fight_end_finish";
    public const string FightNetDisconnet = "fight_net_disconect";
    public const string DungeonStart = "dungeon_start";
    public const string DungeonReliveResult = "dungeon_relive_result";

    public const string HeroCheckTips = "hero_check_tips";
    public const string HeroStepUp = "hero_step_up";
    public const string HeroDataChange = "hero_data_change";
    public const string HeroEquipUpdate = "hero_equip_update";
    /// <summary>
    /// The value has a capital E inside it, so an event typed all in lower case would not reach
    /// listeners added for this key.
    /// </summary>
    public const string HeroEquipChange = "hero_Equip_change";
    public const string HeroDismissOk = "hero_dismiss_ok";
    public const string HeroFightIdxChange = "hero_fight_idx_change";
    public const string HeroStrengResultFail = "hero_streng_result_fail";
    /// <summary>
    /// HeroDataAdd and HeroDataChange differ only in their last word and are both separate keys; a
    /// listener must register for each one it needs.
    /// </summary>
    public const string HeroDataAdd = "hero_data_add";

    //金钱变化
    public const string GoldChange = "gold_change";
	public const string PinkChange = "pink_change";
    public const string LvChange = "lv_change";
    //VIP变化
    public const string VipChange = "vip_change";
    /// <summary>
    /// The VIP keys share a prefix but are matched whole, so no single registration covers the
    /// group; each key is added on its own.
    /// </summary>
    public const string VipBuyTimeUpdate = "vip_buy_time_update";
    public const string VipTaskTargetInfo = "vip_task_target_info";
    public const string VipTaskTargetRewardOK = "vip_task_target_reward_ok";
    public const string VipTaskTargetRewardError = "vip_task_target_reward_error";
    public const string VipFundRewardOk = "vip_fund_reward_ok";
    public const string VipFundBuyOk = "vip_fund_buy_ok";
    public const string VipNumChange = "vip_num_change";
    public const string VipRewardOk = "vip_reward_ok";
    public const string VipMonthCardRewardOk = "vip_monthcard_reward_ok";
    public const string VipFundInfo = "vip_fund_info";
    /// <summary>
    /// NameChange and TeamNameChange near the end have different values, so an event sent under
    /// TeamNameChange does not reach listeners of this key.
    /// </summary>
    public const string NameChange = "name_change";

    public const string PlayerIconChange = "player_icon_change";
    public const string WarResourceChange = "war_resource_change";

    // 物品变化
    public const string GoodsDataChange = "goods_data_change";
    public const string GoodsDataError = "goods_data_error";
    public const string GoodsUseSecceed = "goods_use_secceed";
    public const string GoodsSellSecceed = "goods_sell_secceed";
    public const string GoodsSplitSecceed = "goods_split_secceed";
    /// <summary>
    /// The value leaves out the word box that appears in the constant name.
    /// </summary>
    public const string GoodsBoxOpenOk = "goods_open_ok";

    public const string GoodsResetState = "goods_reset_state";
    public const string GoodsLockUpdate = "goods_lock_update";
    /// <summary>
    /// The value ends in simulate_click rather than in the wording of the constant name.
    /// </summary>
    public const string LoseHelperTempClick = "lose_helper_simulate_click";

    public const string LoseHelperScroll = "lose_helper_scroll_move";


    //弹道数据
    public const string WeaponDataAdd = "weapon_data_add";
    public const string WeaponDataChange = "weapon_data_change";
    public const string WeaponEquipChange = "weapon_equip_change";
    /// <summary>
    /// Handlers get every event typed as EventBase, whatever its key, so a handler must cast to the
    /// payload class its dispatch point actually sends, such as EventParam.
    /// </summary>
    public const string WeaponDataStrengFail = "weapon_data_streng_fail";
    public const string WeaponFreeTimeChange = "weapon_free_time_change";

    // 任务
    public const string DailyTaskChange = "daily_task_change";
    public const string TaskUpdate = "task_update";
    /// <summary>
    /// The constant names here spell Rewads while the values spell reward; a literal copied from a
    /// name's wording would be a key nobody listens to.
    /// </summary>
    public const string TaskRewadsChange = "task_reward_change";
    public const string TaskRewadsOk = "task_reward_ok";

	//悬赏
	public const string OfferTaskInfo = "offerTaskInfo";
	/// <summary>
	/// This value and its neighbours OfferTaskInfo and OfferCheckState use camelCase; matching
	/// compares character by character, so offer_accept_error would be a different key.
	/// </summary>
	public const string OfferAcceptError = "offerAcceptError";
	public const string OfferCheckState = "offerCheckState";

    // 组队
    public const string TeamListFresh = "team_lsit_fresh";
    public const string TeamPlayerFresh = "team_player_fresh";
    public const string TeamDismiss = "team_dismiss";
    public const string TeamInfoChanged = "team_info_changed";
    public const string TeamStartMatching = "team_start_matching";
    public const string TeamExit = "team_exit";
    public const string TeamEnter = "team_enter";
    /// <summary>
    /// The value spells the player part differently from the constant name, so only the value
    /// itself finds this key in a log or a search.
    /// </summary>
    public const string TeamPlayerGetted = "team_palyer_getted";
    public const string TeamInviteRequest = "team_invite_request"; 

    //商店
    public const string ShopGoodsListChange = "shop_goods_list_change";
    public const string ShopGoodsBoughtChange = "shop_goods_bought_change";
    /// <summary>
    /// The value keeps a capital L in the middle.
    /// </summary>
    public const string ShopGiftListChange = "shop_gift_List_change";
    public const string ShopGiftBoughtChange = "shop_gift_bought_change";
    //PK
    public const string PKPlayerListChange = "pk_player_list_change";
    public const string PKCDChange = "pk_cd_change";
    public const string PKTimeChange = "pk_time_change";
    public const string PKRankListChange = "pk_rank_list_change";
    public const string PKHistoryChange = "pk_history_change";
    public const string PKFightHeroChange = "pk_fight_hero_change";
    public const string PKRankChange = "pk_rank_change";
    public const string PKChallegeSet = "pk_challenge_set";
    /// <summary>
    /// The name says CDTime but the value ends in time_clear; matching uses only the value.
    /// </summary>
    public const string PKCDTime = "pk_cd_time_clear";
    public const string PKEnd = "pk_end";

    //天梯PVE竞技场
    public const string JJCNewRecord = "jjc_new_record";

    // pvp
    public const string PVPTimeRankFresh = "pvp_time_rank_fresh";
    public const string PVPTimeBaseInfo = "pvp_base_info";
    /// <summary>
    /// The value reads math_result rather than the wording of the constant name.
    /// </summary>
    public const string PVPMatchResult = "pvp_math_result";
    public const string PVPreadyOk = "pvp_ready_ok";
    public const string PVPreadyFightOk = "pvp_ready_fight_ok";
    public const string PvPTimeHero = "pvp_time_hero";
    public const string PVP5V5Info = "pvp_5v5_info";
    public const string PVPStartMatching = "pvp_start_matching";

    //战斗

    public const string DungeonBatchCreated = "dungeon_batch_creat";
    /// <summary>
    /// A handler for a battle key that itself dispatches further events adds to the dispatcher's
    /// nested-call count; the nested dispatch that reaches the limit is dropped with an error log.
    /// </summary>
    public const string KilledBatch = "killed_batch";
    public const string EnemyCreated = "enemy_created";
    public const string EnemyDied = "enemy_died";
    public const string EnemyTargetFind = "enemy_target_find";
    public const string HeroDied = "hero_died";
    public const string ActionDead = "action_dead";
	/// <summary>
	/// The value spells the assist part differently from the constant name.
	/// </summary>
	public const string FightAssistHeroChange = "fight_assit_hero_change";
    public const string FightBegin = "fight_begin";
	public const string ActiveCode = "active_code";


    //聊天
    public const string RequestFriendCame = "request_friend_came";
    public const string RequestWorldCame = "request_world_came";
    /// <summary>
    /// Chat keys are independent strings; ChatOpen and ChatSmallOpen never fire each other's
    /// listeners.
    /// </summary>
    public const string ChatVoiceBtnShow = "chat_voice_btn_show";
    public const string ChatOpen = "chat_open";
    public const string ChatSmallOpen = "chat_small_open";
    public const string ChatClose = "chat_close";
    public const string ChatChange = "chat_change";
    public const string ChatRecognitionResult = "chat_recognition_result";
    public const string ChatRecordCallBack = "chat_record_callback";
    public const string SystemChatChange = "system_chat_change";
    public const string TeamChatChange = "team_chat_change";
    public const string NoTeamChat = "no_team_chat";
    public const string ChatSilence = "chat_silence";
    public const string ChatMailReturn = "chat_mail_return";

    // 聊天分享
    public const string ChatShareTipUpdate = "chat_share_tip_update";
    public const string ChatEquipShare = "chat_equip_share";
    public const string ChatFunnelShare = "chat_funnel_share";
    public const string ChatHeroShare = "chat_hero_share";
    public const string ChatWingShare = "chat_wing_share";
    public const string ChatShareError = "chat_share_error";

    //邮件
    public const string MailChange = "mail_change";
    public const string MailDetialChange = "mail_detial_change";
    /// <summary>
    /// The value ends in chage, not change, so only that spelling matches.
    /// </summary>
    public const string NewMailChange = "new_mail_chage";
    public const string MailReadStateChange = "mail_read_state_change";

    //好友
    public const string UpdateFriendOk = "update_friend_ok";
    public const string FriendInfo = "friend_info";
    public const string FriendTipInfo = "friend_tip_info";
    public const string FriendMainTipInfo = "friend_main_tip_info";
    public const string FriendDeleteOk = "friend_delete_ok";
    public const string FriendSearch = "friend_search";
    public const string FriendApplyInfo = "friend_apply_info";
    public const string FriendAgreeOk = "friend_agree_ok";
    public const string FriendRecordChange = "friend_record_change";

    // 活跃礼包
    public const string GiftInfo = "gift_info";
    public const string GiftGetOk = "gift_get_ok";
    public const string GiftPointRefresh = "gift_point_refresh";

    //资源副本
    public const string TempleExchangeChange = "temple_exchange_fresh";
    public const string TempleExchangeBuyChange = "temple_exchange_buy_change";
    public const string TempleBaseInfo = "temple_base_info";
    public const string TempleRewards = "temple_rewards";
    public const string TempleHeroInfo = "temple_hero_info";
    public const string TempleLvInfo = "temple_lv_info";
    public const string TempleBossFresh = "temple_boss_fresh";
    public const string TempleBegin = "temple_begin";
    /// <summary>
    /// The name says Sweep and the value adds _ok; matching uses the value alone.
    /// </summary>
    public const string TempleSweep = "temple_sweep_ok";
    public const string TempleTeamLvFresh = "temple_team_lv_fresh";
    /// <summary>
    /// ExitTemple, NextTemple and ReadyTemple put the verb first in their values, unlike the temple
    /// keys above, which start with temple_.
    /// </summary>
    public const string ExitTemple = "exit_temple";
    public const string NextTemple = "next_temple";
    public const string ReadyTemple = "ready_temple";


    //剧情
    public const string DialogFinish = "dialog_finish";


    //邮件和世界
    public const string SecretChatChange = "secret_chat_change";

    //枪械
    public const string GunsActiveSucceed = "guns_active_succeed";
    public const string GunsStepSucceed = "guns_step_succeed";
    /// <summary>
    /// ActiveChanged and ActiveCode in the battle group have unrelated values, so neither reaches
    /// the other's listeners.
    /// </summary>
    public const string ActiveChanged = "active_changed";

    //装备制造
    public const string EquipMakeOk = "equip_make_ok";
    public const string EquipMaterialChange = "equip_material_change";
    public const string EquipMaterialCash = "equip_material_cash";
    public const string EquipIconSelectChange = "equip_icon_select_change";
    public const string EquipLeftPartChange = "equip_leftpart_change";
    public const string EquipPropertyChangeOK = "equip_property_change_ok";
    public const string RoleEquipsChange = "role_equips_change";
    public const string EquipCostBuild = "equip_cost_build";
    public const string EquipCostChange = "equip_cost_change";
    public const string EquipJewelBoxShow = "equip_jewel_box_show";


    //研究
    public const string GunsResearchOk = "guns_research_ok";
    //分解
    public const string GunsSplitOk = "guns_split_ok";

    //一键投入
    public const string GunsCommitOk = "guns_commit_ok";

    // 抽卡
    public const string DrawInfoChange = "draw_info_change";
    public const string DrawResultChange = "draw_result_change";
    public const string DrawButtonStateChange = "draw_button_state_change";
    /// <summary>
    /// The value leaves out the UI part of the constant name.
    /// </summary>
    public const string DrawUIPlayEnd = "draw_play_end";

	// 打脸
	public const string HeroHurt = "hero_hurt";
	public const string EnemyHurt = "enemy_hurt";

    // 机炮突变
    public const string FunnelGrowUp = "funnel_grow_ok";
    public const string FunnelSplitOk = "funnel_split_ok";
    public const string FunnelWashOk = "funnel_wash_ok";
    public const string FunnelEquipOk = "funnel_equip_ok";
    public const string FunnelActiveOk = "funnel_active_ok";
    public const string FunnelRebuildOk = "funnel_rebuild_ok";
    public const string FunnelRePairOk = "funnel_repair_ok";
    
    public const string CanStartGuid = "can_start_guid";
    /// <summary>
    /// The value for GuidFinish ends in ok, not finish.
    /// </summary>
    public const string GuidFinish = "guid_ok";
    public const string GuidError = "guid_error";

    // 工会
    public const string JoinGuildOK = "join_guild_ok"; 
    public const string AllGuildList = "all_guild_list";
    public const string GuildBaseInfo = "guild_base_info";
    public const string GuildApplyList = "guild_apply_list";
    public const string GuildApplyOk = "guild_apply_ok";
    public const string GuildTaskInfo = "guild_task_info";
    /// <summary>
    /// This value and the value of ContributeChange start the same way, but keys match whole
    /// strings, not prefixes, so a listener for one never receives the other.
    /// </summary>
    public const string GuildContributeOk = "guild_contribute_ok";
    public const string GuildCreateError = "guild_create_error";
    public const string CreateGuildOk = "create_guild_ok";
    public const string NoticeEditOk = "notice_edit_ok";
    public const string GuildMemberInfo = "guild_member_info";
    public const string ContributeChange = "guild_contribute";

    // 主界面入口动画加载完成 
    public const string LoadingBarTnEnd = "loading_bar_tn_end"; 
    //主城选择界面获取机炮材料完成(暂时只有巡礼) 
    public const string GainItemFinish = "gain_item_finish"; 


    // 翅膀
    public const string WingActiveOk = "wing_active_ok";
    public const string WingStarUpOk = "wing_star_up_ok";
    public const string WingEquipOk = "wing_equip_ok";
    /// <summary>
    /// All three wing imprint values spell imprint without the n.
    /// </summary>
    public const string WingImprintInfo = "wing_imprit_info";
    public const string WingImprintOk = "wing_imprit_ok";
    public const string WingImprintResult = "wing_imprit_result";


    /// <summary>
    /// The value copies the spelling of the constant name exactly.
    /// </summary>
    public const string WarCancleJion = "war_cancle_jion";

    //市场
    public const string MarketFocusInfo = "market_focus_info";
    public const string MarketFocusMark = "market_focus_mark";
    public const string MarketInfo = "market_info";
    public const string MarketMyInfo = "market_my_info";
    public const string MarketBuyOk = "market_buy_ok";
    public const string MarketCancelOk = "market_cancel_ok"; 
    public const string MarketSellOk = "market_sell_ok";
    //记录界面的打开状态以便切换账号时关闭重连 
    public const string UIOpen = "ui_open";
    public const string UIClose = "ui_close";

    //检查任务状态
    public const string CheckQuestState = "check_quest_state";


    //武器铸造
    public const string MintageInfo = "mintage_info";
    public const string MintageResult = "mintage_result";

    //武器合成
    public const string SyntheticInfo = "synthetic_info";


    //排行榜
    public const string RankInfo = "rank_info";
    /// <summary>
    /// RankInfo above and the keys from here on are matched whole, so a listener on RankInfo does
    /// not also receive hero, weapon, union or charge rank events.
    /// </summary>
    public const string HeroRankInfo = "hero_rank_info";
    public const string WeaponRankInfo = "weapon_rank_info";
    public const string UnionRankInfo = "union_rank_info";
    public const string UnionSettingOK = "union_setting_ok";
    public const string ChargeRankInfo = "charge_rank_info";

    //引导完成主线任务
    public const string FinishMainQuest = "finish_main_quest";

    public const string FinishFingerTip = "finish_finger_tip";

    //英雄
    public const string HeroTrainOk = "hero_train_ok";
    public const string HeroTrainCancel = "hero_train_cancel";
    public const string HeroDiaInsetResult = "hero_dia_inset_result";
    public const string HeroDiaUnInsetResult = "hero_dia_uninset_result";
    public const string HeroEquipUpLv = "hero_equip_up_lv";
    public const string HeroAttrReset = "hero_attr_reset";
    public const string HeroAttrSaveReset = "hero_attr_reset_save";
    public const string RefreshTrainingInfo = "refresh_training_info";
    public const string ResetEliteTimesOk = "reset_elite_times_ok";

    //事件
    public const string SvrLoginIn = "svr_login_in";

    //签到
    public const string SignInfoChange = "sign_info_change";

    //日常活动
    public const string NewDungeonFinish = "new_dungeon_finish";

    // 技能
    public const string RoleSkillFresh = "role_skill_fresh";
    public const string RoleSkillAdd = "role_skill_add";
    /// <summary>
    /// RoleSkillLvUp and PlaySkillLvUpEffect below are separate keys, so a dispatch under one does
    /// not fire the other.
    /// </summary>
    public const string RoleSkillLvUp = "role_skill_lv_up";
    public const string PlaySkillLvUpEffect = "play_skill_lv_up_effect";
    /// <summary>
    /// The value swaps letters in the medal part of the name.
    /// </summary>
    public const string RoleSkillMedalBuy = "role_skill_mdeal_buy";
    public const string RoleSkillSplitResult = "role_skill_split_result";
    public const string RoleSkillFusionResult = "role_skill_fusion_result";
    public const string RoleSkillExchnageOK = "role_skill_exhange_ok";
    public const string RoleSkillFreeDraw = "role_skill_free_draw";
    /// <summary>
    /// The value starts with ole rather than role, so it lacks the role_skill_ prefix of the keys
    /// above, and a search for that prefix will miss it.
    /// </summary>
    public const string RoleSkillUpdateView = "ole_skill_update_view";

    // 装备强化
    public const string RoleEquipInfo = "role_equip_info";
    public const string RoleEquipSearchInfo = "role_equip_search_info";
    public const string RoleEquipmentOpen = "role_equip_open";
    public const string RoleEquipStreng = "role_equip_streng";
    public const string RoleEquipStar = "role_equip_star";
    public const string RoleEquipInsetOk = "role_equip_inset_ok";
    public const string RoleEquipUnsetOk = "role_equip_unset_ok";
    public const string RoleEquipStarChange = "role_equip_star_change";

    public const string DungeonStarRewardInfoChanged = "dungeon_star_reward_info_changed";

    /// <summary>
    /// This value is camelCase and keeps its capitals, unlike the snake case of the keys around it.
    /// </summary>
    public const string DramaDungeonModeChanged = "dramaDungeonModeChanged";

    //呼叫好友
    public const string CallFriend = "call_friend";
    //场景投放物可使用事件，显示和隐藏使用按钮
    public const string SceneDropUse = "scene_drop_use";

    //队伍目标改变
    public const string TeamTargetChanged = "team_target_changed";
	public const string TeamNameChange = "team_name_change";
	public const string TeamApplyListFresh = "team_apply_list_fresh";

    //奖励预览宝箱相关
    public const string DungeonEndDrawOk = "Dungeon_End_Draw_Ok";
    /// <summary>
    /// This value and the value of DungeonEndDrawOk above start with capital letters, so an
    /// all-lower-case type string would not reach their listeners.
    /// </summary>
    public const string DungeonEndDrawBoxClick = "Dungeon_End_Draw_Box_Click";
    //扫荡
    public const string SweepTimeUpdated = "sweep_time_updated";


    //Refresh
    public const string RefreshChallengeOk = "refresh_challenge_ok";

    //猎杀奖池播放boss出场提示
    public const string BossPrepareAppear = "boss_prepare_appear";

    //收集金币
    public const string CollectMoney = "collect_money";
    //收集能量石
    public const string collectEnergyStone = "collect_enenryStone";
    //新手登陆信条
    public const string InitLoginGift = "init_login_gift";
    //帮助确认完成新手指引
    public const string FinishNewbie = "finish_newbie";

    //开始战斗计时
    public const string FightReady = "fight_ready";
    //显示战斗助手提示
    public const string ShowHelperTip = "show_helper_tip";

    //显示任务页签
    public const string SpreadTaskTab = "spread_task_tab";

    public const string OffLineInfo = "off_line_info";

    public const string ShowLifeBar = "show_life_bar";

    public const string WorldLvInfoUpdate = "world_lv_info_update";

    public const string NGUIBtnClick = "ngui_btn_click";
    public const string AllianceSelect = "alliance_select";

    public const string BuffAdd = "buff_add";
    public const string TrapStateChanged = "trap_state_changed";

    /// <summary>
    /// A new key goes in as a const string like the rest. Its value must not match any other
    /// constant here, or listeners of both keys will receive each other's events.
    /// </summary>
    public const string DebugPanelUpdate = "debug_panel_update";

    #endregion
}
