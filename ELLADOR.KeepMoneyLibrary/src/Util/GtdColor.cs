/*
 * Six colour names numbered 0 to 5 in declaration order.
 */
namespace ELLADOR.KeepMoneyLibrary.Util {
    public enum GtdColor {
        蓝色 = 0,
        橙色,
        蔷薇色,
        珊瑚红,
        紫罗兰,
        大花绿,
    }
}
