/*
 * Defines six gtd colour options, with implicit values numbered from zero.
 */
namespace ELLADOR.KeepMoney
{
    /// <summary>
    /// gtd的颜色
    /// </summary>
    public enum GtdColor
    {
        /// <summary>
        /// Being the first member, 蓝色 is the default value of 0.
        /// </summary>
        蓝色,
        橙色,
        蔷薇色,
        珊瑚红,
        紫罗兰,
        大花绿
    }
}
