using UnityEngine;

/// <summary>
/// Each constant is the numeric key other game code uses to look up one configuration table, so
/// every value must stay unique and must match the id the table data is stored under. Numbers are
/// not in declaration order and some are skipped, so check the whole list before choosing a new id.
/// </summary>
public class DataTableDefine
{
    /// <summary>
    /// 声音表
    /// </summary>
    public const int TABLE_SOUND_ASSET = 1;

    /// <summary>
    /// 系统表
    /// </summary>
    public const int TABLE_SYSTEM_ASSET = 2;

    /// <summary>
    /// 字典表
    /// </summary>
    public const int TABLE_WORD_ASSET = 101;

    /// <summary>
    /// 增益 0 - 60
    /// </summary>
    public const int TABLE_BUFF_ASEET = 102;

    /// <summary>
    /// 战斗等级表
    /// </summary>
    public const int TABLE_BATTLE_ASSET = 103;

    /// <summary>
    /// 增益 0 - 60
    /// </summary>
    public const int TABLE_CREATEBUFF_ASSET = 104;

    /// <summary>
    /// 道具表
    /// </summary>
    public const int TABLE_ITEM_ASSET = 105;

    /// <summary>
    /// 等级详表
    /// </summary>
    public const int TABLE_LEVELDETAIL_ASSET = 106;

    /// <summary>
    /// 食物元素表
    /// </summary>
    public const int TABLE_FOODELEMENT_ASSET = 107;

    /// <summary>
    /// 表情表
    /// </summary>
    public const int TABLE_FACE_ASSET = 108;

    /// <summary>
    /// 份表
    /// </summary>
    public const int TABLE_ITEMTEMP_ASSET = 109;

    /// <summary>
    /// 条件表
    /// </summary>
    public const int TABLE_TEMPCONDITION_ASSET = 110;

    /// <summary>
    /// 分数表
    /// </summary>
    public const int TABLE_ITEMSCORE_ASSET = 111;

    /// <summary>
    /// 条件表
    /// </summary>
    public const int TABLE_ITEMCONDITION_ASSET = 112;

    /// <summary>
    /// 道具使用表
    /// </summary>
    public const int TABLE_PROP_ASSET = 113;

    /// <summary>
    /// 特色食材表
    /// </summary>
    public const int TABLE_SITEM_ASSET = 114;

    /// <summary>
    /// 成就表
    /// </summary>
    public const int TABLE_ACHIEVE_ASSET = 115;

    /// <summary>
    /// 特效表
    /// </summary>
    public const int TABLE_EFFECT_ASSET = 116;

    /// <summary>
    /// 食材菜名表
    /// </summary>
    public const int TABLE_INGREDIENTS_ASSET = 117;

    /// <summary>
    /// 精力表
    /// </summary>
    public const int TABLE_ENERGY_ASSET = 118;

    /// <summary>
    /// 獎池表
    /// </summary>
    public const int TABLE_SHOP_ASSET = 119;

    /// <summary>
    /// 厨师帽表
    /// </summary>
    public const int TABLE_CHEFCAP_ASSET = 120;

    /// <summary>
    /// 关卡表
    /// </summary>
    public const int TABLE_LEVEL_INFO = 121;

    /// <summary>
    /// 签到奖励表
    /// </summary>
    public const int TABLE_SIGNREWARDS = 122;

    /// <summary>
    /// 公告表
    /// </summary>
    public const int TABLE_NOTICE = 127;

    /// <summary>
    /// 功力表
    /// </summary>
    public const int TABLE_POWERFREE = 128;

    /// <summary>
    /// 商城表
    /// </summary>
    public const int TABLE_SHOP_ITEM = 123;

    /// <summary>
    /// 玩家道具表
    /// </summary>
    public const int TABLE_PLAYER_ITEM = 124;

    /// <summary>
    /// 关卡地图
    /// </summary>
    public const int TABLE_lEVEL_MAP = 125;

    /// <summary>
    /// 道具贴图
    /// </summary>
    public const int TABLE_ITEM_TEXTURE = 126;

    /// <summary>
    /// 角色表
    /// </summary>
    public const int TABLE_ROLE_ASSET = 130;

    /// <summary>
    /// 皮肤表
    /// </summary>
    public const int TABLE_ROLESUIT_ASSET = 131;

    /// <summary>
    /// 界面NPC表
    /// </summary>
    public const int TABLE_LEVELEPITASIS_ASSET = 132;

    /// <summary>
    /// 对话表
    /// </summary>
    public const int TABLE_DIALOG_ASSET = 135;

    /// <summary>
    /// 动作控制
    /// </summary>
    public const int TABLE_ROLEANIM_ASSET = 136;

    /// <summary>
    /// 引导
    /// </summary>
    public const int TABLE_GUIDE = 150;

    /// <summary>
    /// 奖励提示_精力
    /// </summary>
    public const int TABLE_WINUI_REWARDSTIP = 151;

    /// <summary>
    /// 商城种类
    /// </summary>
    public const int TABLE_SHOP_ITEMTYPE = 152;

    /// <summary>
    /// 星星奖励
    /// </summary>
    public const int TABLE_STAR_REWARDS = 153;

    /// <summary>
    /// 赌博模式
    /// </summary>
    public const int TABLE_GAMBLING_ASSET = 154;

    /// <summary>
    /// 超值礼包
    /// </summary>
    public const int TABLE_GREATGIFTPACKAGE_ASSET = 155;

    /// <summary>
    /// 首冲双倍
    /// </summary>
    public const int TABLE_FIRSTRECHARGE_ASSET = 156;

	/// <summary>
	/// 游戏道具
	/// </summary>
	public const int TABLE_GAME_PROP_ASSET = 157;

	/// <summary>
    /// 购买ID
    /// </summary>
    public const int TABLE_BUYID_ASSET = 158;

    /// <summary>
    /// 商城头像
    /// </summary>
    public const int TABLE_HALL_HEAD_ASSET = 159;

    /// <summary>
    /// Recharge and platform settings tables; the next free id after these is 162, unless an unused
    /// number in the gaps is taken instead.
    /// </summary>
    public const int TABLE_RECHARGE = 160;
    public const int TABLE_PLATFORM = 161;
}
