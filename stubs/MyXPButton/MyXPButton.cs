// Stand-in for the outside button control library MyXPButton, which no registry serves. It holds
// only the members that FormSearchMemberRalteVia sets, and paints as the Button it derives from.
using System.Drawing;
using System.Windows.Forms;

namespace MyXPButton
{
    public class emunType
    {
        public enum BtnShape { Rectangle }
        public enum XPStyle { Default, Silver, OliveGreen }
    }

    public class MyXPButton : Button
    {
        public Point AdjustImageLocation { get; set; }
        public emunType.BtnShape BtnShape { get; set; }
        public emunType.XPStyle BtnStyle { get; set; }
        public Color ButtonColorA { get; set; }
        public Color ButtonColorB { get; set; }
    }
}
