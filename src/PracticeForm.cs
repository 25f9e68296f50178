/*
 * A practice screen for typing number problems. The user picks a question count, a digit count and
 * plain or arithmetic problems, and Start builds a ProblemSession. Each keystroke is accepted only
 * if the input stays a prefix of the current problem. Every text change compares the whole input
 * and advances the session on a match. With KeyPreview on, form-level KeyDown handles the B and R
 * shortcuts, hands keys to KeyHandler while a session is being typed, and otherwise maps 1, 2, S
 * and Enter to the options and Start.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TenkyTrainer2
{
    public class PracticeForm : Form
    {
        /// <summary>
        /// Null before Start and after Reset. The input handlers check it before use; while it is
        /// null, printable keys are rejected.
        /// </summary>
        private ProblemSession session;

        private System.ComponentModel.IContainer components;
        private PictureBox imgBackground;
        private Label lblQuestion;
        private TextBox txtInput;
        private ComboBox cmbQ;
        private Label lblQuestionSu;
        private ComboBox cmbDigit;
        private Label DigitSu;
        private Button cmdStart;
        private RadioButton optNumberOnly;
        private RadioButton optArithmetic;
        private Button cmdReset;
        private Button btnBack;

        public PracticeForm()
        {
            InitializeComponent();
            this.KeyPreview = true; // フォーム側でキーを捕捉する
            InitUI();
        }

        private void InitUI()
        {
            imgBackground.Image = TenkyTrainer2.Properties.Resources.Copilot_20260128_082142;


            imgBackground.SizeMode = PictureBoxSizeMode.StretchImage;

            cmbQ.Items.Clear();
            for (int i = 1; i <= 20; i++) cmbQ.Items.Add(i);
            cmbDigit.Items.Clear();
            for (int i = 1; i <= 20; i++) cmbDigit.Items.Add(i);

            // Items start at 1, so index 9 selects 10 questions and index 5 selects 6 digits;
            // cmdReset_Click restores the same values.
            cmbQ.SelectedIndex = 9;
            cmbDigit.SelectedIndex = 5;
            optNumberOnly.Checked = true;

            // ComboBox は文字入力を防ぐ（数字などの文字入力でインクリメンタル検索が始まるのを抑止）
            cmbQ.KeyPress += (s, e) => { e.Handled = true; };
            cmbQ.KeyDown += (s, e) => { e.SuppressKeyPress = true; };
            cmbDigit.KeyPress += (s, e) => { e.Handled = true; };
            cmbDigit.KeyDown += (s, e) => { e.SuppressKeyPress = true; };


            txtInput.KeyPress += TxtInput_KeyPress;
            txtInput.TextChanged += TxtInput_TextChanged;
            txtInput.KeyDown += TxtInput_KeyDown;

            txtInput.AcceptsReturn = false;
            txtInput.AcceptsTab = false;

            // 入力欄のショートカットを無効
            txtInput.ShortcutsEnabled = false;

            // IME を半角英数モードにする（Form を渡す）
            TenkyTrainer2.IMEHelper.SetIMEToHalfWidth(this);
        }

        private void cmdStart_Click(object sender, EventArgs e)
        {
            // Both lists use DropDownList and are given a selection in InitUI, so each value is an
            // int from 1 to 20.
            int qCount = Convert.ToInt32(cmbQ.SelectedItem);
            int digit = Convert.ToInt32(cmbDigit.SelectedItem);
            bool withArithmetic = optArithmetic.Checked;

            session = new ProblemSession(qCount, digit, withArithmetic);
            ShowQuestion();

            txtInput.Enabled = true;
            txtInput.Text = "";
            txtInput.Focus();
            TenkyTrainer2.IMEHelper.SetIMEToHalfWidth(this);
        }

        private void TxtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                // 制御文字（Backspace等）は許可
                return;
            }

            if (session == null)
            {
                e.Handled = true;
                return;
            }

            string current = txtInput.Text;
            // The clamps guard against negative caret values.
            int selStart = Math.Max(0, txtInput.SelectionStart);
            int selLen = Math.Max(0, txtInput.SelectionLength);

            // 選択範囲を置換した仮の文字列を作る
            string newText;
            try
            {
                // Builds the text as it would be after this key. For example, text "12" with the
                // caret at 1 and key '3' gives "132". If the indexes ever throw, the key is simply
                // appended.
                newText = current.Substring(0, selStart) + e.KeyChar.ToString() + current.Substring(Math.Min(current.Length, selStart + selLen));
            }
            catch
            {
                newText = current + e.KeyChar.ToString();
            }

            string problem = session.GetCurrentProblem() ?? "";
            // Prefix test: with problem "4821" and text "48", key '2' gives "482" and passes,
            // while '5' gives "485" and is cancelled. A null problem becomes "", which rejects any
            // character.
            if (!problem.StartsWith(newText))
            {
                // 異なる場合はビープ音と Handled でキャンセル
                try { System.Media.SystemSounds.Beep.Play(); } catch { }
                e.Handled = true;
            }
        }

        private void TxtInput_TextChanged(object sender, EventArgs e)
        {
            CheckAnswer();
        }

        private void CheckAnswer()
        {
            if (session == null) return;

            string problem = session.GetCurrentProblem();
            // Because KeyPress only lets prefixes through, this match fires on the keystroke that
            // completes the problem.
            if (txtInput.Text.Trim() == problem)
            {
                // False means the last problem is done. Input then stays disabled until Start or
                // Reset.
                if (!session.MoveNext())
                {
                    lblQuestion.Text = "すべての問題が完了しました！";
                    txtInput.Enabled = false;
                }
                else
                {
                    ShowQuestion();
                }
            }
        }

        private void ShowQuestion()
        {
            lblQuestion.Text = $"問題 {session.NowQ + 1}\r\n{session.GetCurrentProblem()} を打て";
            // Clearing raises TextChanged, so CheckAnswer runs once more with empty input against
            // the new problem.
            txtInput.Text = ""; // 次問題用に空欄に戻す
        }

        private void cmdReset_Click(object sender, EventArgs e)
        {
            session = null;
            lblQuestion.Text = "問題を開始してください";
            txtInput.Text = "";
            txtInput.Enabled = true;
            txtInput.Focus();

            // 初期値にリセット（問題数=10, 桁数=6, 数字のみ）
            cmbQ.SelectedIndex = 9;
            cmbDigit.SelectedIndex = 5;
            optNumberOnly.Checked = true;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            new ModeSelectForm().Show();
            // Close disposes this form; a new menu instance is shown instead of the hidden one.
            this.Close();
        }

        /// <summary>
        /// With KeyPreview on, this sees keys meant for txtInput too. B and R are tested first, so
        /// they act in any state.
        /// </summary>
        private void PracticeForm_KeyDown(object sender, KeyEventArgs e)
        {
            // ショートカットキー: B -> モードセレクトに戻る、R -> リセット
            if (e.KeyCode == Keys.B)
            {
                btnBack_Click(sender, EventArgs.Empty);
                e.Handled = true;
                return;
            }
            if (e.KeyCode == Keys.R)
            {
                cmdReset_Click(sender, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            // テキストボックスでのキー処理は KeyHandler に委譲
            if (txtInput.Focused && session != null)
            {
                // During a session KeyHandler gets a no-op start action and CheckAnswer. The
                // return means the 1, 2, S and Enter cases below never run while typing.
                KeyHandler.HandleKeyDown(e, true, () => { }, CheckAnswer);
                return;
            }

            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    optNumberOnly.Checked = true;
                    e.Handled = true;
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    optArithmetic.Checked = true;
                    e.Handled = true;
                    break;
                case Keys.S:
                    // ショートカットキーで開始ボタンを押す
                    cmdStart_Click(sender, EventArgs.Empty);
                    e.Handled = true;
                    break;
                // F is consumed without any action.
                case Keys.F:
                    e.Handled = true;
                    break;
                case Keys.Enter:
                    // ショートカットキーで開始ボタンを押す
                    KeyHandler.HandleKeyDown(e, session != null, () => cmdStart_Click(sender, EventArgs.Empty), CheckAnswer);
                    break;
            }
        }

        private void TxtInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // TextBox での Enter はビープ音を出さないように抑止し、フォーム側のハンドラへ渡す
                e.SuppressKeyPress = true;
                PracticeForm_KeyDown(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imgBackground = new PictureBox();
            this.lblQuestion = new Label();
            this.txtInput = new TextBox();
            this.cmbQ = new ComboBox();
            this.lblQuestionSu = new Label();
            this.cmbDigit = new ComboBox();
            this.DigitSu = new Label();
            this.cmdStart = new Button();
            this.optNumberOnly = new RadioButton();
            this.optArithmetic = new RadioButton();
            this.cmdReset = new Button();
            this.btnBack = new Button();
            ((System.ComponentModel.ISupportInitialize)this.imgBackground).BeginInit();
            this.SuspendLayout();
            // 
            // imgBackground
            // 
            this.imgBackground.Location = new Point(0, -30);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new Size(421, 510);
            this.imgBackground.TabIndex = 0;
            this.imgBackground.TabStop = false;
            // 
            // lblQuestion
            // 
            this.lblQuestion.BackColor = Color.FromArgb(70, 80, 20);
            this.lblQuestion.Font = new Font("MS UI Gothic", 12F);
            this.lblQuestion.ForeColor = Color.White;
            this.lblQuestion.Location = new Point(63, 88);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new Size(292, 47);
            this.lblQuestion.TabIndex = 1;
            this.lblQuestion.Text = "問題を開始してください";
            // 
            // txtInput
            // 
            this.txtInput.BackColor = Color.FromArgb(70, 80, 20);
            this.txtInput.BorderStyle = BorderStyle.None;
            this.txtInput.Font = new Font("MS UI Gothic", 12F);
            this.txtInput.ForeColor = Color.White;
            this.txtInput.Location = new Point(66, 129);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new Size(289, 16);
            this.txtInput.TabIndex = 2;
            // 
            // cmbQ
            // 
            this.cmbQ.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbQ.Location = new Point(57, 261);
            this.cmbQ.Name = "cmbQ";
            this.cmbQ.Size = new Size(50, 20);
            this.cmbQ.TabIndex = 3;
            // 
            // lblQuestionSu
            // 
            this.lblQuestionSu.BackColor = Color.Black;
            this.lblQuestionSu.Font = new Font("MS UI Gothic", 9F);
            this.lblQuestionSu.ForeColor = Color.White;
            this.lblQuestionSu.Location = new Point(57, 296);
            this.lblQuestionSu.Name = "lblQuestionSu";
            this.lblQuestionSu.Size = new Size(120, 15);
            this.lblQuestionSu.TabIndex = 4;
            this.lblQuestionSu.Text = "何問に設定しますか？";
            // 
            // cmbDigit
            // 
            this.cmbDigit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDigit.Location = new Point(230, 261);
            this.cmbDigit.Name = "cmbDigit";
            this.cmbDigit.Size = new Size(50, 20);
            this.cmbDigit.TabIndex = 5;
            // 
            // DigitSu
            // 
            this.DigitSu.BackColor = Color.Black;
            this.DigitSu.Font = new Font("MS UI Gothic", 9F);
            this.DigitSu.ForeColor = Color.White;
            this.DigitSu.Location = new Point(230, 296);
            this.DigitSu.Name = "DigitSu";
            this.DigitSu.Size = new Size(131, 20);
            this.DigitSu.TabIndex = 6;
            this.DigitSu.Text = "何桁で挑戦しますか？";
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = Color.Black;
            this.cmdStart.ForeColor = Color.White;
            this.cmdStart.Location = new Point(57, 326);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new Size(60, 24);
            this.cmdStart.TabIndex = 7;
            this.cmdStart.Text = "開始 'S'";
            this.cmdStart.UseVisualStyleBackColor = false;
            this.cmdStart.Click += new EventHandler(this.cmdStart_Click);
            // 
            // optNumberOnly
            // 
            this.optNumberOnly.BackColor = Color.Black;
            this.optNumberOnly.ForeColor = Color.White;
            this.optNumberOnly.Location = new Point(57, 196);
            this.optNumberOnly.Name = "optNumberOnly";
            this.optNumberOnly.Size = new Size(120, 18);
            this.optNumberOnly.TabIndex = 9;
            this.optNumberOnly.TabStop = true;
            this.optNumberOnly.Text = "数字のみ '1'";
            this.optNumberOnly.UseVisualStyleBackColor = false;
            // 
            // optArithmetic
            // 
            this.optArithmetic.BackColor = Color.Black;
            this.optArithmetic.ForeColor = Color.White;
            this.optArithmetic.Location = new Point(57, 216);
            this.optArithmetic.Name = "optArithmetic";
            this.optArithmetic.Size = new Size(160, 18);
            this.optArithmetic.TabIndex = 10;
            this.optArithmetic.TabStop = true;
            this.optArithmetic.Text = "四則演算つき '2'";
            this.optArithmetic.UseVisualStyleBackColor = false;
            // 
            // cmdReset
            // 
            this.cmdReset.BackColor = Color.Black;
            this.cmdReset.ForeColor = Color.White;
            this.cmdReset.Location = new Point(230, 326);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new Size(70, 24);
            this.cmdReset.TabIndex = 11;
            this.cmdReset.Text = "リセット 'R'";
            this.cmdReset.UseVisualStyleBackColor = false;
            this.cmdReset.Click += new EventHandler(this.cmdReset_Click);
            // 
            // btnBack
            // 
            this.btnBack.BackColor = Color.Black;
            this.btnBack.ForeColor = Color.White;
            this.btnBack.Location = new Point(112, 388);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(150, 30);
            this.btnBack.TabIndex = 13;
            this.btnBack.Text = "モードセレクトに戻る 'B'";
            this.btnBack.UseVisualStyleBackColor = false;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // PracticeForm
            // 
            this.ClientSize = new Size(422, 500);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.optArithmetic);
            this.Controls.Add(this.optNumberOnly);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.DigitSu);
            this.Controls.Add(this.cmbDigit);
            this.Controls.Add(this.lblQuestionSu);
            this.Controls.Add(this.cmbQ);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.imgBackground);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "PracticeForm";
            this.Text = "練習モード";
            this.KeyDown += new KeyEventHandler(this.PracticeForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)this.imgBackground).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
