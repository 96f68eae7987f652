namespace CinemaDirector
{
    /// <summary>
    /// 过场里动态加入的物体的种类（DyAddGo 按它选加载方式：角色/怪物走模型 bundle，特效走特效 bundle，声音不加载物体）
    /// </summary>
    public enum LoadType
    {
        audio = 0,
        character = 1,
        monster = 2,
        particle = 3,
    }
}
