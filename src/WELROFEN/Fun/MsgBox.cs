/*
 * Wraps MessageBox.Show with fixed titles, icons and buttons for error, information and yes/no
 * prompts.
 */
using System.Windows.Forms;
namespace WELROFEN.Fun
{
    public static class MsgBox
    {
        public static void ShowAppError()
        {
            ShowErrorBox("软件出现严重错误，请重新安装软件！！！");
        }
        public static DialogResult ShowErrorBox(string Text)
        {
            return MessageBox.Show(Text, "错误", MessageBoxButtons.OK, MessageBoxIcon.Hand);  
        }
        public static DialogResult ShowInfoBox(string Text, int timeout = 0)
        {
            string _title = "提示";
            // A positive timeout makes the title unique by appending Common.RndStr(3). That same
            // title is passed to StartKiller before the box is shown, because Show blocks until
            // the box closes.
            if (timeout > 0)
            {
                _title += Common.RndStr(3);
                StopWindows killer = new StopWindows();
                killer.StartKiller(timeout, _title);
            }
            return MessageBox.Show(Text, _title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);  
        }
        public static DialogResult ShowSelectBox(string Text)
        {
            // Button2 makes No the default, so pressing Enter answers No.
            return MessageBox.Show(Text, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2); 
        }
    }
}
