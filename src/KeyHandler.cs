/*
 * Reacts only to Enter: it calls check while a session is running and start otherwise, then marks
 * the key handled and suppresses its key press.
 */
using System;
using System.Windows.Forms;

namespace TenkyTrainer2
{
    /// <summary>
    /// 入力欄のキー処理。Enter は実行中なら判定、そうでなければ開始に使う。
    /// </summary>
    public static class KeyHandler
    {
        public static void HandleKeyDown(KeyEventArgs e, bool running, Action start, Action check)
        {
            if (e.KeyCode != Keys.Enter) return;

            if (running) check(); else start();
            // Enter は処理済みにしてビープ音と入力欄への改行を抑止
            e.Handled = true;
            e.SuppressKeyPress = true;
        }
    }
}
