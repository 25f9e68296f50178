/*
 * Runs a timed typing game on one form: starting resets the counters and fetches ten problems, the
 * key-press filter lets through only keys that keep the input a prefix of the current problem, and
 * a full match scores the problem and moves on. Misses are tallied per expected character and also
 * add to the accuracy denominator. After the last problem the score is ranked against the saved
 * list for the selected mode, can be stored under a typed name, and both lists are shown in a
 * report box. Form-level KeyDown gives single-key shortcuts, and isRunning decides which of them
 * apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text;
using Microsoft.VisualBasic;

namespace TenkyTrainer2
{
    public class ScoreGameForm : Form
    {
        /// <summary>
        /// One string per question, filled by StartGame; nowIndex indexes into it and must stay
        /// below Count whenever isRunning is true.
        /// </summary>
        private List<string> problems = new List<string>();
        private int nowIndex = 0;
        /// <summary>
        /// Sum of the per-problem gains, shown with two decimals and ranked at the end.
        /// </summary>
        private double totalScore = 0;
        /// <summary>
        /// Number of consecutive fully matched problems; it feeds the score multiplier, clamped to
        /// 1..10.
        /// </summary>
        private int streak = 0;
        /// <summary>
        /// Miss tallies keyed by the character that was expected at the caret; prevCharCounts is
        /// keyed by the character just before it. Both are cleared only when a game starts.
        /// </summary>
        private Dictionary<char, int> mistakeCounts = new Dictionary<char, int>();
        private Dictionary<char, int> prevCharCounts = new Dictionary<char, int>();
        private Stopwatch stopwatch = new Stopwatch();
        private Timer uiTimer = new Timer();
        private double lastAccuracy = 0;
        private double lastClearTime = 0;
        private ScoreBoard scoreBoard = ScoreBoard.Load();
        /// <summary>
        /// Accuracy denominator and numerator: each scored problem adds its length and its matching
        /// characters, and each rejected key adds one more to the denominator.
        /// </summary>
        private int totalCharsAll = 0;
        private int correctCharsAll = 0;
        private bool isRunning = false;

        private IContainer components = null;
        private Button btnFinish;
        private PictureBox imgBackground;
        private Label lblQuestion;
        private TextBox txtInput;
        private Label lblQuestionSu;
        private RadioButton optNumberOnly;
        private RadioButton optArithmetic;
        private Button cmdStart;
        private Button cmdReset;
        private Button btnBack;
        private Label lblScoreLabel;
        private Label lblScoreValue;
        private Label lblTimerLabel;
        private Label lblTimerValue;
        private TextBox txtReport;
        private Button btnShowRanking;

        public ScoreGameForm()
        {
            InitializeComponent();
            // KeyPreview lets ScoreGameForm_KeyDown see keys before the focused text box, which is
            // what makes the letter shortcuts work while typing.
            this.KeyPreview = true;
            // InitUI must run after InitializeComponent because it wires events on the controls
            // that call creates.
            InitUI();
        }

        private void InitUI()
        {
            imgBackground.Image = TenkyTrainer2.Properties.Resources.Copilot_20260128_082142;
            imgBackground.SizeMode = PictureBoxSizeMode.StretchImage;
            txtReport.Font = new Font("MS Gothic", 9F);
            optNumberOnly.Checked = true;
            txtInput.KeyPress += TxtInput_KeyPress;
            txtInput.TextChanged += TxtInput_TextChanged;
            txtInput.KeyDown += TxtInput_KeyDown;
            cmdStart.Click += CmdStart_Click;
            cmdReset.Click += CmdReset_Click;
            btnBack.Click += BtnBack_Click;
            btnShowRanking.Click += BtnShowRanking_Click;
            btnFinish.Click += BtnFinish_Click;
            this.KeyDown += ScoreGameForm_KeyDown;
            uiTimer.Interval = 250;
            uiTimer.Tick += UiTimer_Tick;
            // Puts the form into its idle state, so Enter and the S key start a game.
            ResetToTop();
        }

        /// <summary>
        /// Returns to the idle state without touching the saved scores. It hides the report,
        /// restores the ranking button, and makes Start the accept button so Enter begins a game.
        /// </summary>
        private void ResetToTop()
        {
            stopwatch.Reset();
            uiTimer.Stop();
            totalScore = 0;
            streak = 0;
            nowIndex = 0;
            totalCharsAll = 0;
            correctCharsAll = 0;
            lblScoreValue.Text = "0";
            lblTimerValue.Text = "0:00";
            txtReport.Visible = false;
            btnShowRanking.Visible = true;
            btnShowRanking.Text = "順位表示 'C'";
            lblQuestion.Text = "問題を開始してください";
            txtInput.Text = "";
            isRunning = false;

            try
            {
                this.AcceptButton = cmdStart;
                this.ActiveControl = cmdStart;
                cmdStart.Focus();
            }
            catch { }
        }

        private void CmdStart_Click(object sender, EventArgs e)
        {
            StartGame();
        }

        private void StartGame()
        {
            int questionCount = 10;
            int digits = 10;
            bool withArith = optArithmetic.Checked;
            // Fixed at ten problems of ten digits; only the mode comes from the radio buttons.
            var sess = new ProblemSession(questionCount, digits, withArith);
            problems = sess.Problems.ToList();
            nowIndex = 0;
            totalScore = 0;
            streak = 0;
            totalCharsAll = 0;
            correctCharsAll = 0;
            mistakeCounts.Clear();
            prevCharCounts.Clear();
            isRunning = true;
            stopwatch.Restart();
            uiTimer.Start();
            // Clearing AcceptButton keeps Enter typed in the answer box from pressing Start again
            // mid-game.
            try { this.AcceptButton = null; } catch { }
            btnShowRanking.Visible = false;
            // A game started while the ranking is shown must not run under it.
            txtReport.Visible = false;
            ShowCurrentQuestion();
        }

        private void ShowCurrentQuestion()
        {
            if (nowIndex < 0 || nowIndex >= problems.Count)
            {
                lblQuestion.Text = "問題がありません";
                return;
            }
            // Shows the position and the target, e.g. "問題 3/10" on the first line for the third of
            // ten problems.
            lblQuestion.Text = $"問題 {nowIndex + 1}/{problems.Count}\r\n{problems[nowIndex]} を打て";
            // Clearing the box raises TextChanged, but an empty string cannot equal a problem, so
            // no score is taken here.
            txtInput.Text = "";
            txtInput.Focus();
        }

        // キー入力をフィルタして不正文字はブロックし、その文字をカウント
        private void TxtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                // Enter is handled in KeyDown; let it pass
                return;
            }

            if (!isRunning)
            {
                e.Handled = true;
                return;
            }

            // B, R and C act through the form's KeyDown. Their key press still arrives, even while
            // a confirmation dialog is open, and is refused without counting as a mistake.
            char upper = char.ToUpper(e.KeyChar);
            if (upper == 'B' || upper == 'R' || upper == 'C') { e.Handled = true; return; }

            // 現在の入力予測
            string current = txtInput.Text ?? "";
            int selStart = Math.Max(0, txtInput.SelectionStart);
            int selLen = Math.Max(0, txtInput.SelectionLength);
            string predicted;
            try
            {
                // Builds the text as it would be after this key replaces the selection: text "123"
                // with selection start 1 and length 1 plus key '9' gives "193".
                predicted = current.Substring(0, selStart) + e.KeyChar + current.Substring(Math.Min(current.Length, selStart + selLen));
            }
            catch
            {
                predicted = current + e.KeyChar;
            }

            string expect = problems[nowIndex];
            // Any key that would break the prefix is refused. Example: target "1234", text "12",
            // caret 2, key '5' gives "125", so '3' gets a miss, '2' gets a prev count, and the
            // denominator grows by one.
            if (!expect.StartsWith(predicted))
            {
                // ミス文字を記録（入力位置の期待文字）
                if (selStart >= 0 && selStart < expect.Length)
                {
                    char wrongExpected = expect[selStart];
                    if (!mistakeCounts.ContainsKey(wrongExpected)) mistakeCounts[wrongExpected] = 0;
                    mistakeCounts[wrongExpected]++;
                }
                totalCharsAll++;
                int prevIdx = selStart - 1;
                if (prevIdx >= 0 && prevIdx < expect.Length)
                {
                    char prevExpected = expect[prevIdx];
                    if (!prevCharCounts.ContainsKey(prevExpected)) prevCharCounts[prevExpected] = 0;
                    prevCharCounts[prevExpected]++;
                }
                e.Handled = true; // 入力を拒否
                try { System.Media.SystemSounds.Beep.Play(); } catch { }
            }
        }

        // Enter を独立文字処理として扱い、KeyDown で検知
        private void TxtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press keeps Enter from reaching the text box; answers are
                // checked only through TextChanged.
                e.SuppressKeyPress = true; // ビープ音等を抑止
                if (string.IsNullOrWhiteSpace(txtInput.Text)) return; // 空エンターは無視
                return;
            }
        }

        private void TxtInput_TextChanged(object sender, EventArgs e)
        {
            if (!isRunning) return;
            // 上のキー入力フィルタで不正入力は既にブロックされている前提
            if (txtInput.Text == problems[nowIndex]) CheckAnswerAndScore();
        }

        /// <summary>
        /// Scores the current problem and advances; on the last problem it hands off to EndGame
        /// instead of showing another question.
        /// </summary>
        private void CheckAnswerAndScore()
        {
            if (!isRunning) return;
            string expect = problems[nowIndex];
            string actual = (txtInput.Text ?? "").Trim();
            if (string.IsNullOrEmpty(actual)) return;

            int correctChars = 0;
            int compareLen = Math.Min(expect.Length, actual.Length);
            for (int i = 0; i < compareLen; i++) if (expect[i] == actual[i]) correctChars++;
            // Reached from TextChanged on an exact match, so in that path every character matches
            // and the problem counts as fully correct.
            bool allCorrect = (correctChars == expect.Length && actual.Length == expect.Length);

            if (allCorrect) streak++; else streak = 0;
            int streakMultiplier = Math.Max(1, Math.Min(10, streak));
            // Uses total game time, not time on this problem, with a floor of one second. Example:
            // 10 characters, streak 3, 20 s elapsed gives (10 + 10) × 3 / 20 = 3.00.
            double elapsedSec = Math.Max(1, stopwatch.Elapsed.TotalSeconds);
            double gainScore = (correctChars + (allCorrect ? 10 : 0)) * streakMultiplier / elapsedSec;
            totalScore += gainScore;
            totalCharsAll += expect.Length;
            correctCharsAll += correctChars;
            lblScoreValue.Text = totalScore.ToString("F2");

            nowIndex++;
            if (nowIndex >= problems.Count) { EndGame(); return; }
            ShowCurrentQuestion();
        }

        private void EndGame()
        {
            isRunning = false;
            uiTimer.Stop();
            stopwatch.Stop();
            double acc = 0;
            // The denominator includes rejected keys: 100 correct characters and 5 misses give 100
            // / 105 ≈ 95.2%.
            if (totalCharsAll > 0) acc = (double)correctCharsAll / totalCharsAll * 100.0;
            double clearTime = stopwatch.Elapsed.TotalSeconds;
            lastAccuracy = acc;
            lastClearTime = clearTime;

            int rank = 1;
            var list = optArithmetic.Checked ? scoreBoard.Arithmetic : scoreBoard.NumberOnly;
            // Rank is one plus the number of saved scores strictly higher, so a tie takes the
            // better place; a rank above 10 is not stored.
            for (int i = 0; i < list.Count; i++) if (totalScore < list[i].Score) rank++;
            string defaultName = Environment.UserName ?? "Player";
            if (rank > 10)
            {
                MessageBox.Show("残念ながらランク外です");
                ShowRankingInReport();
                btnShowRanking.Visible = true;
                btnShowRanking.Text = "閉じる 'C'";
                return;
            }

            // The dialog's default name is the account's user name.
            string name = Interaction.InputBox($"{rank}位ランクイン！\n名前を入力（最大10文字）:", "スコア登録", defaultName, -1, -1);
            if (name == null) name = "";
            if (name.Length > 10) name = name.Substring(0, 10);
            // A cancelled dialog yields an empty string, which falls through to the fallback name;
            // names are cut to ten characters first.
            if (string.IsNullOrWhiteSpace(name)) name = "名無し";

            var entry = new ScoreEntry()
            {
                Name = name,
                Score = Math.Round(totalScore, 2),
                Accuracy = Math.Round(acc, 1),
                ClearTime = Math.Round(clearTime, 1),
                Date = DateTime.Now
            };

            if (optArithmetic.Checked) scoreBoard.AddArithmetic(entry); else scoreBoard.AddNumberOnly(entry);
            scoreBoard.Save();
            ShowRankingInReport();
            btnShowRanking.Visible = true;
            btnShowRanking.Text = "閉じる 'C'";
        }

        /// <summary>
        /// Writes both top lists, one line per entry, padding names by display width so full-width
        /// names line up in the report. It then makes btnFinish the accept button, so Enter resets
        /// the form.
        /// </summary>
        private void ShowRankingInReport()
        {
            var sb = new StringBuilder();
            sb.AppendLine("========= 上位10 (数字のみ) =========");
            var numberOnly = scoreBoard.NumberOnly;
            if (numberOnly.Count == 0) sb.AppendLine("なし"); else
            {
                for (int i = 0; i < numberOnly.Count; i++)
                {
                    var e = numberOnly[i];
                    string rank = PadRightDisplay($"{i + 1}.", 3);
                    string name = PadRightDisplay(e.Name, 21);
                    string scoreS = e.Score.ToString("F2").PadLeft(7);
                    string accS = (e.Accuracy.ToString("F1") + "%").PadLeft(7);
                    string timeS = (e.ClearTime.ToString("F0") + "秒").PadLeft(4);
                    sb.AppendLine($"{rank} {name} {scoreS} {accS} {timeS} {e.Date:yyyy/MM/dd}");
                }
            }
            sb.AppendLine();
            sb.AppendLine("========= 上位10 (四則演算つき) =========");
            var arithmetic = scoreBoard.Arithmetic;
            if (arithmetic.Count == 0) sb.AppendLine("なし"); else
            {
                for (int i = 0; i < arithmetic.Count; i++)
                {
                    var e = arithmetic[i];
                    string rank = PadRightDisplay($"{i + 1}.", 3);
                    string name = PadRightDisplay(e.Name, 21);
                    string scoreS = e.Score.ToString("F2").PadLeft(7);
                    string accS = (e.Accuracy.ToString("F1") + "%").PadLeft(7);
                    string timeS = (e.ClearTime.ToString("F0") + "秒").PadLeft(4);
                    sb.AppendLine($"{rank} {name} {scoreS} {accS} {timeS} {e.Date:yyyy/MM/dd}");
                }
            }

            txtReport.Text = sb.ToString();
            txtReport.Visible = true;
            btnShowRanking.Visible = true;
            try { this.AcceptButton = btnFinish; this.ActiveControl = btnFinish; btnFinish.Focus(); } catch { }
        }

        private void BtnShowRanking_Click(object sender, EventArgs e)
        {
            // The button's caption is its state: while it reads the close caption, a click returns
            // to idle instead of showing the list again.
            if (btnShowRanking.Text == "閉じる 'C'") { ResetToTop(); btnShowRanking.Text = "順位表示 'C'"; return; }
            ShowRankingInReport();
            btnShowRanking.Text = "閉じる 'C'";
        }

        private void BtnFinish_Click(object sender, EventArgs e)
        {
            ResetToTop();
        }

        private void BtnReview_Click(object sender, EventArgs e)
        {
        }

        private void UiTimer_Tick(object sender, EventArgs e)
        {
            var el = stopwatch.Elapsed;
            // Minutes are total minutes and seconds are the remainder: 75.4 s shows as "1:15".
            lblTimerValue.Text = $"{(int)el.TotalMinutes}:{el.Seconds:D2}";
        }

        private void CmdReset_Click(object sender, EventArgs e)
        {
            ResetToTop();
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            new ModeSelectForm().Show();
            this.Close();
        }

        private void ScoreGameForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Both clocks pause while the confirmation is open so its wait is not timed; answering
            // No restarts them. When no game is running it leaves without asking.
            if (e.KeyCode == Keys.B)
            {
                stopwatch.Stop();
                uiTimer.Stop();
                try { this.txtInput.Focus(); this.txtInput.Select(this.txtInput.Text.Length, 0); } catch { }
                if (isRunning && MessageBox.Show("本当にモードセレクト画面に戻りますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes) { stopwatch.Start(); uiTimer.Start(); e.Handled = true; return; }
                BtnBack_Click(sender, EventArgs.Empty);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.C)
            {
                // The C shortcut toggles on whether the report is visible, not on the button
                // caption.
                if (txtReport.Visible) { ResetToTop(); btnShowRanking.Text = "順位表示 'C'"; }
                else { ShowRankingInReport(); btnShowRanking.Text = "閉じる 'C'"; }
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.R)
            {
                stopwatch.Stop();
                uiTimer.Stop();
                try { this.txtInput.Focus(); this.txtInput.Select(this.txtInput.Text.Length, 0); } catch { }
                if (isRunning && MessageBox.Show("本当にリセットしますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes) { stopwatch.Start(); uiTimer.Start(); return; }
                ResetToTop();
                e.Handled = true;
                return;
            }

            // Start and mode keys work only between games, so typing 1 or 2 in an answer never
            // switches modes.
            if (!isRunning)
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.S) { CmdStart_Click(sender, EventArgs.Empty); e.Handled = true; return; }
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) { optNumberOnly.Checked = true; e.Handled = true; return; }
                if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2) { optArithmetic.Checked = true; e.Handled = true; return; }
            }
        }

        /// <summary>
        /// Counts a character as width 2 when Shift_JIS encodes it in two bytes, else 1: "AB" is 2
        /// wide and a two-kanji name is 4.
        /// </summary>
        private int GetDisplayWidth(string s)
        {
            int w = 0;
            foreach (var ch in s)
            {
                w += System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(new char[] { ch }) == 2 ? 2 : 1;
            }
            return w;
        }

        private string PadRightDisplay(string s, int totalWidth)
        {
            int w = GetDisplayWidth(s);
            // A string already wider than the target is returned unchanged, never cut.
            int pad = Math.Max(0, totalWidth - w);
            return s + new string(' ', pad);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The clock's timer is not in components; a form closed mid-game stops it here.
            if (disposing) uiTimer.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the form's controls; the report box covers most of the form and
        /// starts hidden until a ranking is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgBackground = new System.Windows.Forms.PictureBox();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.lblQuestionSu = new System.Windows.Forms.Label();
            this.optNumberOnly = new System.Windows.Forms.RadioButton();
            this.optArithmetic = new System.Windows.Forms.RadioButton();
            this.cmdStart = new System.Windows.Forms.Button();
            this.cmdReset = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.lblScoreLabel = new System.Windows.Forms.Label();
            this.lblScoreValue = new System.Windows.Forms.Label();
            this.lblTimerLabel = new System.Windows.Forms.Label();
            this.lblTimerValue = new System.Windows.Forms.Label();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.btnShowRanking = new System.Windows.Forms.Button();
            this.btnFinish = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBackground
            // 
            this.imgBackground.Location = new System.Drawing.Point(0, -30);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new System.Drawing.Size(421, 490);
            this.imgBackground.TabIndex = 0;
            this.imgBackground.TabStop = false;
            // 
            // lblQuestion
            // 
            this.lblQuestion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(80)))), ((int)(((byte)(20)))));
            this.lblQuestion.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblQuestion.ForeColor = System.Drawing.Color.White;
            this.lblQuestion.Location = new System.Drawing.Point(65, 85);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(293, 40);
            this.lblQuestion.TabIndex = 1;
            this.lblQuestion.Text = "問題を開始してください";
            // 
            // txtInput
            // 
            this.txtInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(80)))), ((int)(((byte)(20)))));
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.txtInput.ForeColor = System.Drawing.Color.White;
            this.txtInput.Location = new System.Drawing.Point(68, 125);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(290, 16);
            this.txtInput.TabIndex = 2;
            // 
            // lblQuestionSu
            // 
            this.lblQuestionSu.BackColor = System.Drawing.Color.Black;
            this.lblQuestionSu.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.lblQuestionSu.ForeColor = System.Drawing.Color.White;
            this.lblQuestionSu.Location = new System.Drawing.Point(66, 263);
            this.lblQuestionSu.Name = "lblQuestionSu";
            this.lblQuestionSu.Size = new System.Drawing.Size(260, 15);
            this.lblQuestionSu.TabIndex = 4;
            this.lblQuestionSu.Text = "問題数・桁数は 10 固定。モードは選択してください。";
            // 
            // optNumberOnly
            // 
            this.optNumberOnly.BackColor = System.Drawing.Color.Black;
            this.optNumberOnly.ForeColor = System.Drawing.Color.White;
            this.optNumberOnly.Location = new System.Drawing.Point(68, 187);
            this.optNumberOnly.Name = "optNumberOnly";
            this.optNumberOnly.Size = new System.Drawing.Size(120, 18);
            this.optNumberOnly.TabIndex = 9;
            this.optNumberOnly.TabStop = true;
            this.optNumberOnly.Text = "数字のみ '1'";
            this.optNumberOnly.UseVisualStyleBackColor = false;
            // 
            // optArithmetic
            // 
            this.optArithmetic.BackColor = System.Drawing.Color.Black;
            this.optArithmetic.ForeColor = System.Drawing.Color.White;
            this.optArithmetic.Location = new System.Drawing.Point(68, 207);
            this.optArithmetic.Name = "optArithmetic";
            this.optArithmetic.Size = new System.Drawing.Size(160, 18);
            this.optArithmetic.TabIndex = 10;
            this.optArithmetic.TabStop = true;
            this.optArithmetic.Text = "四則演算つき '2'";
            this.optArithmetic.UseVisualStyleBackColor = false;
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = System.Drawing.Color.Black;
            this.cmdStart.ForeColor = System.Drawing.Color.White;
            this.cmdStart.Location = new System.Drawing.Point(71, 301);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(60, 24);
            this.cmdStart.TabIndex = 7;
            this.cmdStart.Text = "開始 'S'";
            this.cmdStart.UseVisualStyleBackColor = false;
            // 
            // cmdReset
            // 
            this.cmdReset.BackColor = System.Drawing.Color.Black;
            this.cmdReset.ForeColor = System.Drawing.Color.White;
            this.cmdReset.Location = new System.Drawing.Point(233, 301);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(70, 24);
            this.cmdReset.TabIndex = 11;
            this.cmdReset.Text = "リセット 'R'";
            this.cmdReset.UseVisualStyleBackColor = false;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(112, 357);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(150, 30);
            this.btnBack.TabIndex = 13;
            this.btnBack.Text = "モードセレクトに戻る 'B'";
            this.btnBack.UseVisualStyleBackColor = false;
            // 
            // lblScoreLabel
            // 
            this.lblScoreLabel.BackColor = System.Drawing.Color.Black;
            this.lblScoreLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblScoreLabel.ForeColor = System.Drawing.Color.White;
            this.lblScoreLabel.Location = new System.Drawing.Point(85, 43);
            this.lblScoreLabel.Name = "lblScoreLabel";
            this.lblScoreLabel.Size = new System.Drawing.Size(44, 22);
            this.lblScoreLabel.TabIndex = 106;
            this.lblScoreLabel.Text = "得点:";
            // 
            // lblScoreValue
            // 
            this.lblScoreValue.BackColor = System.Drawing.Color.Black;
            this.lblScoreValue.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblScoreValue.ForeColor = System.Drawing.Color.White;
            this.lblScoreValue.Location = new System.Drawing.Point(125, 43);
            this.lblScoreValue.Name = "lblScoreValue";
            this.lblScoreValue.Size = new System.Drawing.Size(50, 22);
            this.lblScoreValue.TabIndex = 105;
            this.lblScoreValue.Text = "0";
            // 
            // lblTimerLabel
            // 
            this.lblTimerLabel.BackColor = System.Drawing.Color.Black;
            this.lblTimerLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblTimerLabel.ForeColor = System.Drawing.Color.White;
            this.lblTimerLabel.Location = new System.Drawing.Point(227, 43);
            this.lblTimerLabel.Name = "lblTimerLabel";
            this.lblTimerLabel.Size = new System.Drawing.Size(40, 22);
            this.lblTimerLabel.TabIndex = 104;
            this.lblTimerLabel.Text = "時間:";
            // 
            // lblTimerValue
            // 
            this.lblTimerValue.BackColor = System.Drawing.Color.Black;
            this.lblTimerValue.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblTimerValue.ForeColor = System.Drawing.Color.White;
            this.lblTimerValue.Location = new System.Drawing.Point(263, 43);
            this.lblTimerValue.Name = "lblTimerValue";
            this.lblTimerValue.Size = new System.Drawing.Size(60, 22);
            this.lblTimerValue.TabIndex = 103;
            this.lblTimerValue.Text = "0:00";
            // 
            // txtReport
            // 
            this.txtReport.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.txtReport.Location = new System.Drawing.Point(9, 40);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReport.Size = new System.Drawing.Size(401, 400);
            this.txtReport.TabIndex = 102;
            this.txtReport.Visible = false;
            // 
            // btnShowRanking
            // 
            this.btnShowRanking.Location = new System.Drawing.Point(142, 462);
            this.btnShowRanking.Name = "btnShowRanking";
            this.btnShowRanking.Size = new System.Drawing.Size(120, 28);
            this.btnShowRanking.TabIndex = 101;
            this.btnShowRanking.Text = "ランキング表示";
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(53, 462);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(100, 28);
            this.btnFinish.TabIndex = 100;
            this.btnFinish.Text = "閉じる 'C'";
            this.btnFinish.UseVisualStyleBackColor = true;
            this.btnFinish.Visible = false;
            this.btnFinish.Click += new System.EventHandler(this.BtnFinish_Click);
            // 
            // ScoreGameForm
            // 
            this.ClientSize = new System.Drawing.Size(422, 540);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnShowRanking);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.lblTimerValue);
            this.Controls.Add(this.lblTimerLabel);
            this.Controls.Add(this.lblScoreValue);
            this.Controls.Add(this.lblScoreLabel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.optArithmetic);
            this.Controls.Add(this.optNumberOnly);
            this.Controls.Add(this.lblQuestionSu);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ScoreGameForm";
            this.Text = "スコアゲーム";
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
