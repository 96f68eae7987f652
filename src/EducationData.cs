using NetSocket.Request;

/// <summary>
/// 养成（外观、武器、坐骑、宠物、宝宝）：edu_tp 种类（svr_general education 表：1、2 外观，3 武器，4 坐骑，5 宠物，6 宝宝）。
/// 养成操作以 c2s_ply_msg tp=83 发给服务器，外观的变化以 s2c_ply_msg tp=83 回来（BaseAttrInfo.OnEduModMsg 处理）
/// </summary>
public class EducationData
{
    public const int HORSE = 4;
    public const int PET = 5;
    public const int BAOBAO = 6;

    /// <summary>养成消息的 tp（c2s_ply_msg / s2c_ply_msg）</summary>
    public const int EDU_MSG_TP = 83;

    /// <summary>
    /// 养成操作 subtp（如换上外观）：养成 id，外观线 line，cost_tp 消耗方式（0 为不花钱）
    /// </summary>
    public void UpEduCloak(int subtp, int id, int line, int cost_tp)
    {
        c2s_ply_msg msg = new c2s_ply_msg();
        msg.tp = EDU_MSG_TP;
        msg.subtp = (uint)subtp;
        msg.id = (uint)id;
        msg.type = (uint)line;
        msg.cost_tp = cost_tp;
        NetworkManager.ClientHandle.Send(msg);
    }
}
