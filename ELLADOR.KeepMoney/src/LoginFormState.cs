namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// LoginForm的初始状态枚举
    /// </summary>
    public enum LoginFormState
    {
        /// <summary>
        /// 登录状态
        /// </summary>
        Login,
        /// <summary>
        /// 修改密码状态
        /// </summary>
        ChangePwd,
        /// <summary>
        /// 锁定状态
        /// </summary>
        Lock
    }
}
