/*
 * A ToolTip that switches to balloon style on creation and is registered with the given container,
 * which disposes it.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace ELLADOR.Controls
{
    /// <summary>
    /// 气球样式的提示
    /// </summary>
    public class BallonToolTip : ToolTip
    {
        public BallonToolTip(IContainer container)
            : base(container)
        {
            IsBalloon = true;
        }
    }
}
