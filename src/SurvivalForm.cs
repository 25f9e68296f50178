// SurvivalForm.cs
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Linq;

namespace TenkyTrainer2
{
    public partial class SurvivalForm : Form
    {
        /// <summary>
        /// Must run once per form instance, because InitUI subscribes every event handler and a
        /// second call would attach each one twice.
        /// </summary>
        public SurvivalForm()
        {
            InitializeComponent();
            // With KeyPreview on, SurvivalForm_KeyDown sees each key before the focused control
            // does. That is how the B, C, R, S and digit shortcuts work even while the text box
            // has focus.
            KeyPreview = true;
            InitUI();
        }

        /// <summary>
        /// Wires every handler and the clock, then ends in ResetToTop. The form therefore opens on
        /// the waiting screen with number-only mode selected.
        /// </summary>
        private void InitUI()
        {
            // 背景などの見た目は元実装に合わせています
            imgBackground.Image = TenkyTrainer2.Properties.Resources.Copilot_20260128_082142;
            imgBackground.SizeMode = PictureBoxSizeMode.StretchImage;
            txtReport.Font = new Font("MS Gothic", 9);

            lblScoreLabel.Visible = false;
            lblScoreValue.Visible = false;

            // 最初に注意書きを表示（50問・10桁）
            lblQuestionSu.Text = "最大50問・10桁。1回ミスで終了。";

            // 元のVBのKeyPress/TextChangedをイベントにセットする
            txtInput.KeyPress += TxtInput_KeyPress;
            txtInput.TextChanged += TxtInput_TextChanged;
            txtInput.KeyDown += TxtInput_KeyDown;

            // イベント配線（キー操作）
            KeyDown += SurvivalForm_KeyDown;
            cmdStart.Click += CmdStart_Click;
            cmdReset.Click += CmdReset_Click;
            btnBack.Click += BtnBack_Click;
            btnFinish.Click += BtnFinish_Click;

            // 経過時間表示用のUIタイマーを設定
            uiTimer.Interval = 250;
            // The tick only repaints the label; elapsed time comes from the stopwatch, so a late
            // or skipped tick never changes the recorded time.
            uiTimer.Tick += UiTimer_Tick;

            // ★サバイバル仕様：見た目は元のままで初期化
            ResetToTop();
        }

        // 画面の初期状態（ラジオ・開始ボタン）に戻す
        private void ResetToTop()
        {
            // Every reset sets the mode back to number-only, whatever was chosen for the previous
            // run.
            optNumberOnly.Checked = true;    // ラジオ1（数字のみ）
            isRunning = false;
            stopwatch.Reset();
            uiTimer.Stop();

            nowIndex = 0;
            lblTimerValue.Text = "0:00";
            txtInput.Text = "";
            lblQuestion.Text = "開始してください";

            // 結果レポート非表示・順位表示ボタンを再表示
            txtReport.Visible = false;
            btnFinish.Visible = false;
            // On the waiting screen the finish button opens the ranking. BtnFinish_Click tells its
            // two roles apart by this exact caption string.
            btnFinish.Text = "順位表示 'C'";
            btnFinish.Visible = true;

            // ★Enterキーで即スタートできるように
            AcceptButton = cmdStart;
            ActiveControl = cmdStart;
            cmdStart.Focus();
            // ★ここがポイント：フォームの「もともとの挙動」を再現する
            try
            {
                // Delphiで「開始ボタンにフォーカス→Enterキーが即発動」を再現
                AcceptButton = cmdStart;
                ActiveControl = cmdStart;
                cmdStart.Focus();
            }
            catch { /* Focusで例外出す環境は無いはず */ }
        }

        // スタート（VB6: cmdStart_Click）
        private void CmdStart_Click(object sender, EventArgs e)
        {
            // StartGame runs first, so the problems and the running flag are in place before the
            // ranking view is hidden.
            StartGame();
            btnFinish.Visible = false;
            // A run started while the ranking is shown must not go on under it.
            txtReport.Visible = false;
        }

        // ゲーム開始
        private void StartGame()
        {
            // ★Enterで即反応しないように
            try { AcceptButton = null; } catch { }

            // 問題生成
            var session = new ProblemSession(50, 10, optArithmetic.Checked);
            // Copies the session's problems into a list, which the input handlers then index by
            // nowIndex.
            problems = session.Problems.ToList();

            // 状態の初期化
            nowIndex = 0;
            isRunning = true;

            // クロック
            stopwatch.Restart();
            uiTimer.Start();
            // Called last because it reads problems[nowIndex] and needs the freshly built list
            // with the index at 0.
            ShowCurrentQuestion();
        }

        // 現在の問題を表示
        private void ShowCurrentQuestion()
        {
            // Clearing the box raises TextChanged, which then compares the empty text against the
            // new problem.
            lblQuestion.Text = $"問題 {nowIndex + 1}/{problems.Count}\r\n{problems[nowIndex]} を打て";
            txtInput.Text = "";
            txtInput.Focus();
        }

        // 文字キー入力フィルタ（VB6: TxtNumber_KeyPress）
        private void TxtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // ゲーム中以外は何もしない
            if (!isRunning)
            {
                return;
            }

            // バックスペースなどの制御文字は通す
            if (char.IsControl(e.KeyChar))
            {
                return;
            }

            // Upper-casing lets the R/B/C test below match both cases.
            char c = char.ToUpper(e.KeyChar);

            if (char.IsLetter(c))
            {
                // The form's KeyDown has already acted on these shortcut keys. Setting Handled in
                // KeyDown does not stop KeyPress, so the letter itself is dropped here. All other
                // letters are blocked too.
                if (c == 'R' || c == 'B' || c == 'C') { e.Handled = true; return; }
                e.Handled = true; // 通常の数値問題中はブロック
                return;
            }

            // 正解プレフィックスチェック
            string testString = txtInput.Text;
            // Builds the text as it would look after this key, inserting at the caret. For
            // example, with problem "1234", text "12" and the caret at the end, typing '4' gives
            // "124"; that is not a prefix, so the run ends.
            int selStart = txtInput.SelectionStart;
            testString = testString.Insert(selStart, e.KeyChar.ToString());

            if (!problems[nowIndex].StartsWith(testString))
            {
                EndGameSurvival(false); // ★ミスで終了
                e.Handled = true;
            }
        }

        // テキスト変更（VB6: TxtNumber_Change）
        private void TxtInput_TextChanged(object sender, EventArgs e)
        {
            // Full-width digits and signs from the input method are written back as half-width;
            // that write raises this event again with the converted text.
            string halfWidth = ToHalfWidthDigits(txtInput.Text ?? "");
            // The return makes sure the answer check below runs once, on the converted text, in
            // the nested call.
            if (halfWidth != txtInput.Text)
            {
                txtInput.Text = halfWidth;
                txtInput.SelectionStart = txtInput.TextLength;
                return;
            }
            // ★日本語入力などで状態を戻した直後の変更は無視
            if (ignoreTextChanged)
            {
                ignoreTextChanged = false;
                return;
            }
            // Keeps typing on the waiting screen or after a run from advancing the game.
            if (!isRunning) return;

            // Only an exact match advances; a partial prefix waits for more keys, and a wrong key
            // has already ended the run in KeyPress.
            if (txtInput.Text == problems[nowIndex])
            {
                // 次の問題
                nowIndex++;
                // Past the last index the run counts as a full clear. The recorded count is then
                // problems.Count rather than nowIndex.
                if (nowIndex >= problems.Count)
                {
                    // 全クリアしたら"50"で記録終了
                    EndGameSurvival(clearedAll: true);
                    return;
                }
                ShowCurrentQuestion();
            }
            // ★10桁超え自動終了は無し（50問すべて出題）
        }

        // リザルト + ランキング（サバイバルモード）
        private void EndGameSurvival(bool clearedAll)
        {
            // 計測停止
            isRunning = false;
            uiTimer.Stop();
            stopwatch.Stop();

            // 終了時点の記録数（全クリアは50、途中終了はnowIndex）
            int reached = clearedAll ? problems.Count : nowIndex;
            // A miss ends with nowIndex equal to the number solved. For example, failing on
            // question 8 (index 7) records 7. The elapsed time is read after the stopwatch has
            // stopped.
            double seconds = stopwatch.Elapsed.TotalSeconds;

            // ランク計算
            bool isArith = optArithmetic.Checked;
            var scoreList = isArith ? scoreBoard.SurvivalArithmetic : scoreBoard.SurvivalNumberOnly;
            // The rank starts at 1 and goes up by one for each stored entry that reached more
            // questions, or the same number in less time. For example, entries (50, 30s), (20,
            // 10s) and (20, 40s) against reached 20 in 25s give rank 3.
            int rank = 1;
            foreach (var x in scoreList)
            {
                if (x.SurvivalReached > reached)
                    rank++;
                else if (x.SurvivalReached == reached && x.SurvivalTime < seconds)
                    rank++;
            }
            // A rank past 10 or zero questions solved skips name entry, and nothing is saved.
            if(rank > 10 || reached == 0)
            {
                MessageBox.Show("残念ながらランク外です");
                ShowSurvivalRanking();
                txtReport.Visible = true;
                btnFinish.Text = "閉じる 'C'";
            }
            else
            {
                // Windowsログイン名
                string defName = Environment.UserName ?? "Player";
                // 名前入力ダイアログ
                string input = Interaction.InputBox(
                        $"{rank}位ランクイン！\n到達問題数 {reached} 問\n名前を入力（最大10文字）:", // プロンプトメッセージ
                        "サバイバル記録",                  // ダイアログのタイトル
                        defName,          // デフォルト値（ログイン名）
                        -1,               // X座標 (-1 = 中央)
                        -1                // Y座標 (-1 = 中央)
                    );
                // InputBox returns an empty string on Cancel, so cancelling also records the
                // default name.
                if (string.IsNullOrWhiteSpace(input))
                    input = "名無し";
                // Names are cut to their first 10 characters before storing.
                if (input.Length > 10)
                    input = input.Substring(0, 10);

                // スコア登録
                var entry = new ScoreEntry
                {
                    Name = input,
                    SurvivalReached = reached,
                    SurvivalTime = seconds,
                    Date = DateTime.Now
                };

                if (isArith)
                    scoreBoard.AddSurvivalArithmetic(entry);
                else
                    scoreBoard.AddSurvivalNumberOnly(entry);

                // The entry goes to the list for the mode that was checked when the run ended, and
                // it is saved before the ranking text is built.
                scoreBoard.Save();

                // ランキング表示
                ShowSurvivalRanking();

                btnFinish.Text = "閉じる 'C'"; // ★右側は閉じるに
            }
        }

        // サバイバルランキング（2種を表示）
        private void ShowSurvivalRanking()
        {
            // Both modes' lists are always shown, in the order kept by the scoreboard; this method
            // does no sorting.
            var sb = new StringBuilder();
            sb.AppendLine("========= サバイバル (数字のみ) =========");
            WriteSurvivalRanking(sb, scoreBoard.SurvivalNumberOnly);
            sb.AppendLine();
            sb.AppendLine("========= サバイバル (四則演算つき) =========");
            WriteSurvivalRanking(sb, scoreBoard.SurvivalArithmetic);

            txtReport.Text = sb.ToString(); // 既存レイアウトのまま表示
            txtReport.Visible = true;
            // The ranking view replaces the question view, and Enter now presses the close button.
            btnFinish.Visible = true;
            // ★Enterで「閉じる」相当
            AcceptButton = btnFinish;
            btnFinish.Focus();
        }

        // 1リストをフォーマットして sb に追記
        private void WriteSurvivalRanking(StringBuilder sb, List<ScoreEntry> list)
        {
            if (list.Count == 0)
            {
                sb.AppendLine("なし");
                return;
            }
            for (int i = 0; i < list.Count; i++)
            {
                var x = list[i];

                // Columns are padded by display width, not by character count, so rows with
                // full-width names stay aligned. For example, a two-kanji name has width 4 and
                // gets 17 spaces to reach 21.
                string rankStr = PadRightDisplay($"{i + 1}.", 3);
                string nameStr = PadRightDisplay(x.Name, 21);
                string reachStr = $"{x.SurvivalReached}問".PadLeft(6);
                // The cast drops the fraction instead of rounding, so 37.9 seconds prints as
                // "37秒".
                string timeStr = $"{((int)x.SurvivalTime)}秒".PadLeft(6);
                sb.AppendLine($"{rankStr} {nameStr} {reachStr} {timeStr}  {x.Date:yyyy/MM/dd}");
            }
        }

        // 経過時間表示（0.25秒ごと）
        private void UiTimer_Tick(object sender, EventArgs e)
        {
            var ts = stopwatch.Elapsed;
            // The display truncates to whole minutes and seconds. For example, 75.4 s shows
            // "1:15".
            lblTimerValue.Text = $"{(int)ts.TotalMinutes}:{ts.Seconds:D2}";
        }

        // リセット
        private void CmdReset_Click(object sender, EventArgs e)
        {
            ResetToTop();
        }

        // 戻る
        private void BtnBack_Click(object sender, EventArgs e)
        {
            // The clock timer is released when this form is disposed, so closing the form mid-run
            // stops it.
            this.Hide();
            new ModeSelectForm().Show();
            this.Close(); // 必要に応じて
        }

        // 「閉じる/順位表示」ボタン（サバイバルは元コードに無いが、
        // テンプレのB/C操作・右側ボタンの表記は統一）
        private void BtnFinish_Click(object sender, EventArgs e)
        {
            // The caption is the state: "閉じる" returns to the start screen, and any other caption
            // shows the ranking.
            if (btnFinish.Text == "閉じる 'C'")
            {
                // スタート画面に戻る
                ResetToTop();
                // 次回に備えて表記
                btnFinish.Text = "順位表示 'C'";
            }
            else
            {
                // 念のため：既存の記録を表示（通常は上の経路で表記が切り替わる）
                ShowSurvivalRanking();
                btnFinish.Text = "閉じる 'C'";
            }
        }

        // 入力欄のキー（VB6の KeyDown 2 相当：Enterで開始/非送信系）
        private void TxtInput_KeyDown(object sender, KeyEventArgs e)
        {
            // ゲーム中は Enter をここで完全に無効化（並列Enterの張本人を封じる）
            if (e.KeyCode == Keys.Return)
            {
                if (isRunning)
                {
                    // SuppressKeyPress keeps the Enter character out of KeyPress and out of the
                    // box, so it can never count as a wrong key.
                    e.SuppressKeyPress = true;
                    e.Handled = true;

                    // 最後の新規行（Enter）を打ち消して文字を残す
                    ignoreTextChanged = true; // ←これでTextChangedの巻き戻しループを防ぐ
                    // The flag makes the next TextChanged return without checking the answer. The
                    // full-width conversion branch still runs before the flag is read.
                    return;
                }
                // 待機中のEnterはフォームのショートカット処理へ
                SurvivalForm_KeyDown(this, e);
            }
        }

        // フォームのキー
        private void SurvivalForm_KeyDown(object sender, KeyEventArgs e)
        {
            // ★B：メニューへ戻る（確認ダイアログあり）
            if (e.KeyCode == Keys.B)
            {
                // The clock pauses while the confirmation is open. If the player answers No, Start
                // resumes without reset, so time spent in the dialog is not counted.
                stopwatch.Stop();
                uiTimer.Stop();
                try { txtInput.Focus(); txtInput.Select(txtInput.Text.Length, 0); } catch { }
                if (isRunning &&
                    MessageBox.Show("本当にモードセレクト画面に戻りますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    stopwatch.Start();
                    uiTimer.Start();
                    return;
                }
                BtnBack_Click(sender, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            // C：閉じる/順位表示の切り替え（全モード共通仕様）
            if (e.KeyCode == Keys.C)
            {
                // The toggle is driven by whether the report is visible, not by the caption. It
                // acts whether or not a run is in progress.
                if (txtReport.Visible)
                {
                    ResetToTop(); // 閉じる=スタート画面に戻る
                    btnFinish.Text = "順位表示 'C'";
                }
                else
                {
                    ShowSurvivalRanking();
                    btnFinish.Text = "閉じる 'C'";
                }
                e.Handled = true;
                return;
            }

            // ★Enter：待機中は開始、プレイ中は何もしない
            if (e.KeyCode == Keys.Return)
            {
                // Enter on the waiting screen starts a run, the same as the start button.
                if (isRunning)
                {
                    // プレイ中のEnterはここでは何もしない
                    e.Handled = true;
                }
                else
                {
                    // 待機中にフォーム側でEnterが来たら開始扱いに
                    CmdStart_Click(sender, EventArgs.Empty);
                    e.Handled = true;
                }
                return;
            }

            // R：リセット
            if (e.KeyCode == Keys.R)
            {
                // The earlier state is kept because the confirmation is asked for only when a run
                // was in progress; on the waiting screen R resets straight away.
                var wasRunning = isRunning;
                stopwatch.Stop();
                uiTimer.Stop();
                try { txtInput.Focus(); txtInput.Select(txtInput.Text.Length, 0); } catch { }
                if (wasRunning &&
                    MessageBox.Show("本当にリセットしますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    stopwatch.Start();
                    uiTimer.Start();
                    return;
                }
                ResetToTop(); // ★サバイバル用のリセットへ
                e.Handled = true;
                return;
            }

            // ★サバイバル：ゲーム開始前のみショートカット
            if (!isRunning)
            {
                // S：スタート、1/2：ラジオ切り替え
                if (e.KeyCode == Keys.S)
                {
                    // S and the digit keys act only while waiting. During a run, digits have to
                    // reach the text box as answers.
                    CmdStart_Click(sender, EventArgs.Empty);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                {
                    optNumberOnly.Checked = true;
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                {
                    optArithmetic.Checked = true;
                    e.Handled = true;
                }
            }
        }

        // 文字列を「半角=1、全角=2」の表示幅に換算
        private int GetDisplayWidth(string s)
        {
            int width = 0;
            // Each character counts as 2 if Shift_JIS encodes it in two bytes, and as 1 otherwise.
            foreach (char ch in s)
            {
                // Shift_JISのバイト数で全半角を判定
                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(new char[] { ch }) == 2)
                    width += 2; // 全角
                else
                    width += 1; // 半角
            }
            return width;
        }

        // 表示幅を考慮して、文字列を右側に空白で揃える
        private string PadRightDisplay(string s, int totalWidth)
        {
            int displayWidth = GetDisplayWidth(s);
            // Text already wider than the target gets no padding and is not cut.
            int spaces = Math.Max(0, totalWidth - displayWidth);
            return s + new string(' ', spaces);
        }

        private static string ToHalfWidthDigits(string s)
        {
            // Each character maps to exactly one character, so the length never changes and the
            // caret can go to the end afterwards.
            if (string.IsNullOrEmpty(s)) return s;
            var sb = new StringBuilder(s.Length);
            foreach (char ch in s)
            {
                // Full-width digits map by offset from '０'. For example, '３' minus '０' is 3, which
                // gives '3'.
                if (ch >= '０' && ch <= '９') sb.Append((char)('0' + (ch - '０')));
                else if (ch == '　') sb.Append(' ');       // 全角スペース → 半角
                else if (ch == '＋') sb.Append('+');       // 全角プラス
                else if (ch == '－' || ch == '−') sb.Append('-'); // 全角/ダッシュ系
                else sb.Append(ch);
            }
            return sb.ToString();
        }
    }
}
