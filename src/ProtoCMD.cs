/// <summary>
/// Command codes by range: requests 1-10 account, 1000s table, 2000s room; server pushes 5001, 90000s.
/// </summary>
public class ProtoCMD {

    //cs send
    public const int CMD_USER_REGISTER = 1;         //注册角色
    public const int CMD_USER_LOGIN = 2;            //普通玩家登陆（内部测试用）
    public const int CMD_QQ_LOGIN = 3;              //qq登陆
    public const int CMD_WX_LOGIN = 4;              //||微信登陆
    public const int CMD_USER_HEARTBEAT = 10;       //心跳

    //桌子相关
    public const int CMD_GAME_DESK_LIST = 1000;     //拉取桌子列表
    public const int CMD_GAME_CREATE_DESK = 1001;   //创建桌子
    public const int CMD_GAME_ENTER_DESK = 1002;    //进入桌子
    public const int CMD_GAME_APPLY_DESK = 1003;    //申请进入桌子
    public const int CMD_GAME_GOT_FISH = 1004;      //客户端赢了，边上小翻板（提交当前中奖结果信息），赢了才可以 ||叠倍

    //房间相关
    public const int CMD_ENTER_DESK = 2001;                 //进入房间--请求
    public const int CMD_SYS_APPLY_ROOM_LIST = 2002;        //拉取申请玩家列表--请求
    public const int CMD_EXIT_DESK = 2003;                  //退出房间--请求
    public const int CMD_USER_READY = 2004;                 //进入房间准备--请求||同意进入游戏
    public const int CMD_GAME_CANCEL_APPLY_DESK = 2005;     //取消申请上桌--请求||取消进入桌子房间

    //xs send
    public const int CMD_TIMER_HANDLE = 5001;               //定时器同步倒数数字

    public const int EVT_GAME_START = 90000;                //服务器通知游戏开始

    public const int EVT_GAME_OVER = 90001;                 //服务器通知游戏结束

    //房间通知id
    public const int EVT_USER_ENTER = 90002;                //进入直播间的通知
    public const int EVT_USER_EXIT = 90003;                 //退出直播间的通知
    public const int EVT_USER_READY = 90004;                //进入直播间准备
    public const int EVT_UPDATE_APPLY_USERS = 90005;        //通知更新是否申请上桌的玩家
    public const int EVT_UPDATE_SYS_ROOM_LIST = 90006;      //玩家正在系统桌子中游戏时通知
}
