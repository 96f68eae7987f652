/// <summary>
/// 系统提示的显示位置（UIToolTipManager.ShowPopTipMessage 的类型），取值同 Const.SYSMSG_TYPE_*
/// </summary>
public enum PopTipMsgType
{
    SYSMSG_TYPE_CENTER3 = 0x0004,   // 屏幕中央
    SYSMSG_TYPE_RB1 = 0x0008,       // 右下
    SYSMSG_TYPE_MSGBOX = 0x0020,    // 对话框
    SYSMSG_TYPE_FUNBAR3 = 0x0100,   // 功能栏
    SYSMSG_TYPE_MIDMSG = 0x0400,    // 中部飘字
}
