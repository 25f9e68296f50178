using System.Windows.Forms;

namespace TenkyTrainer2
{
    /// <summary>
    /// IME の入力モードを切り替える。
    /// </summary>
    public static class IMEHelper
    {
        // フォームの ImeMode を半角英数にする（子コントロールは既定で継承する）
        public static void SetIMEToHalfWidth(Form form)
        {
            form.ImeMode = ImeMode.Alpha;
        }
    }
}
