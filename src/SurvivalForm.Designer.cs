using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace TenkyTrainer2
{
    public partial class SurvivalForm
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のすべてのリソースをクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            // The clock's timer is not in components; a form closed mid-run stops it here.
            if (disposing) uiTimer.Dispose();
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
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
            this.lblTimerLabel = new System.Windows.Forms.Label();
            this.lblTimerValue = new System.Windows.Forms.Label();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.lblScoreLabel = new System.Windows.Forms.Label();
            this.lblScoreValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBackground
            // 
            this.imgBackground.Location = new System.Drawing.Point(0, -30);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new System.Drawing.Size(425, 500);
            this.imgBackground.TabIndex = 13;
            this.imgBackground.TabStop = false;
            // 
            // lblQuestion
            // 
            this.lblQuestion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(80)))), ((int)(((byte)(20)))));
            this.lblQuestion.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblQuestion.ForeColor = System.Drawing.Color.White;
            this.lblQuestion.Location = new System.Drawing.Point(65, 82);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(294, 52);
            this.lblQuestion.TabIndex = 12;
            this.lblQuestion.Text = "開始してください";
            // 
            // txtInput
            // 
            this.txtInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(80)))), ((int)(((byte)(20)))));
            this.txtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInput.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.txtInput.ForeColor = System.Drawing.Color.White;
            this.txtInput.Location = new System.Drawing.Point(66, 128);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(293, 16);
            this.txtInput.TabIndex = 11;
            // 
            // lblQuestionSu
            // 
            this.lblQuestionSu.BackColor = System.Drawing.Color.Black;
            this.lblQuestionSu.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.lblQuestionSu.ForeColor = System.Drawing.Color.White;
            this.lblQuestionSu.Location = new System.Drawing.Point(66, 262);
            this.lblQuestionSu.Name = "lblQuestionSu";
            this.lblQuestionSu.Size = new System.Drawing.Size(260, 15);
            this.lblQuestionSu.TabIndex = 9;
            this.lblQuestionSu.Text = "最大50問・10桁。1回ミスで終了。";
            // 
            // optNumberOnly
            // 
            this.optNumberOnly.BackColor = System.Drawing.Color.Black;
            this.optNumberOnly.ForeColor = System.Drawing.Color.White;
            this.optNumberOnly.Location = new System.Drawing.Point(66, 188);
            this.optNumberOnly.Name = "optNumberOnly";
            this.optNumberOnly.Size = new System.Drawing.Size(120, 18);
            this.optNumberOnly.TabIndex = 8;
            this.optNumberOnly.TabStop = true;
            this.optNumberOnly.Text = "数字のみ '1'";
            this.optNumberOnly.UseVisualStyleBackColor = false;
            // 
            // optArithmetic
            // 
            this.optArithmetic.BackColor = System.Drawing.Color.Black;
            this.optArithmetic.ForeColor = System.Drawing.Color.White;
            this.optArithmetic.Location = new System.Drawing.Point(66, 208);
            this.optArithmetic.Name = "optArithmetic";
            this.optArithmetic.Size = new System.Drawing.Size(160, 18);
            this.optArithmetic.TabIndex = 7;
            this.optArithmetic.Text = "四則演算つき '2'";
            this.optArithmetic.UseVisualStyleBackColor = false;
            // 
            // cmdStart
            // 
            this.cmdStart.BackColor = System.Drawing.Color.Black;
            this.cmdStart.ForeColor = System.Drawing.Color.White;
            this.cmdStart.Location = new System.Drawing.Point(66, 292);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(60, 24);
            this.cmdStart.TabIndex = 10;
            this.cmdStart.Text = "開始 'S'";
            this.cmdStart.UseVisualStyleBackColor = false;
            // 
            // cmdReset
            // 
            this.cmdReset.BackColor = System.Drawing.Color.Black;
            this.cmdReset.ForeColor = System.Drawing.Color.White;
            this.cmdReset.Location = new System.Drawing.Point(256, 292);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(70, 24);
            this.cmdReset.TabIndex = 6;
            this.cmdReset.Text = "リセット 'R'";
            this.cmdReset.UseVisualStyleBackColor = false;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.ForeColor = System.Drawing.Color.White;
            this.btnBack.Location = new System.Drawing.Point(115, 359);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(150, 30);
            this.btnBack.TabIndex = 5;
            this.btnBack.Text = "モードセレクトに戻る 'B'";
            this.btnBack.UseVisualStyleBackColor = false;
            // 
            // lblTimerLabel
            // 
            this.lblTimerLabel.BackColor = System.Drawing.Color.Black;
            this.lblTimerLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblTimerLabel.ForeColor = System.Drawing.Color.White;
            this.lblTimerLabel.Location = new System.Drawing.Point(220, 39);
            this.lblTimerLabel.Name = "lblTimerLabel";
            this.lblTimerLabel.Size = new System.Drawing.Size(60, 22);
            this.lblTimerLabel.TabIndex = 4;
            this.lblTimerLabel.Text = "時間:";
            // 
            // lblTimerValue
            // 
            this.lblTimerValue.BackColor = System.Drawing.Color.Black;
            this.lblTimerValue.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblTimerValue.ForeColor = System.Drawing.Color.White;
            this.lblTimerValue.Location = new System.Drawing.Point(280, 39);
            this.lblTimerValue.Name = "lblTimerValue";
            this.lblTimerValue.Size = new System.Drawing.Size(60, 22);
            this.lblTimerValue.TabIndex = 3;
            this.lblTimerValue.Text = "0:00";
            // 
            // txtReport
            // 
            this.txtReport.Font = new System.Drawing.Font("ＭＳ ゴシック", 10F);
            this.txtReport.Location = new System.Drawing.Point(12, 39);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReport.Size = new System.Drawing.Size(401, 400);
            this.txtReport.TabIndex = 2;
            this.txtReport.Visible = false;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(153, 476);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(100, 28);
            this.btnFinish.TabIndex = 0;
            this.btnFinish.Text = "閉じる 'C'";
            this.btnFinish.Visible = false;
            // 
            // lblScoreLabel
            // 
            this.lblScoreLabel.BackColor = System.Drawing.Color.Black;
            this.lblScoreLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.lblScoreLabel.ForeColor = System.Drawing.Color.White;
            this.lblScoreLabel.Location = new System.Drawing.Point(20, 20);
            this.lblScoreLabel.Name = "lblScoreLabel";
            this.lblScoreLabel.Size = new System.Drawing.Size(80, 20);
            this.lblScoreLabel.TabIndex = 14;
            this.lblScoreLabel.Text = "得点:";
            this.lblScoreLabel.Visible = false; // 非表示
            // 
            // lblScoreValue
            // 
            this.lblScoreValue.BackColor = System.Drawing.Color.Black;
            this.lblScoreValue.Font = new System.Drawing.Font("MS UI Gothic", 12F);
            this.lblScoreValue.ForeColor = System.Drawing.Color.White;
            this.lblScoreValue.Location = new System.Drawing.Point(100, 18);
            this.lblScoreValue.Name = "lblScoreValue";
            this.lblScoreValue.Size = new System.Drawing.Size(140, 22);
            this.lblScoreValue.TabIndex = 15;
            this.lblScoreValue.Text = "0";
            this.lblScoreValue.Visible = false; // 非表示
            // 
            // SurvivalForm
            // 
            this.ClientSize = new System.Drawing.Size(422, 508);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.txtReport);
            this.Controls.Add(this.lblTimerValue);
            this.Controls.Add(this.lblTimerLabel);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.cmdReset);
            this.Controls.Add(this.optArithmetic);
            this.Controls.Add(this.optNumberOnly);
            this.Controls.Add(this.lblQuestionSu);
            this.Controls.Add(this.cmdStart);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.lblQuestion);
            this.Controls.Add(this.imgBackground);
            this.Controls.Add(this.lblScoreLabel);
            this.Controls.Add(this.lblScoreValue);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "SurvivalForm";
            this.Text = "サバイバルモード";
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region コンポーネント

        private System.Windows.Forms.PictureBox imgBackground;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Label lblQuestionSu;
        private System.Windows.Forms.RadioButton optNumberOnly;
        private System.Windows.Forms.RadioButton optArithmetic;
        private System.Windows.Forms.Button cmdStart;
        private System.Windows.Forms.Button cmdReset;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.Label lblScoreLabel;
        private System.Windows.Forms.Label lblScoreValue;
        private System.Windows.Forms.Label lblTimerLabel;
        private System.Windows.Forms.Label lblTimerValue;
        private System.Windows.Forms.TextBox txtReport;
        private System.Windows.Forms.Button btnFinish;

        // ==== 状態（VB6からの移植変数） ====
        private List<string> problems = new List<string>();    // 今回の問題群（50問想定）
        private int nowIndex = 0;                              // 現在問（0始まり）
        private Stopwatch stopwatch = new Stopwatch();         // 経過時間
        private Timer uiTimer = new Timer();                   // 画面更新用 (250ms)
        private bool isRunning = false;                        // ゲーム中フラグ
        private bool ignoreTextChanged = false;

        // ==== スコアボード（Survival用の配列を使用） ====
        private ScoreBoard scoreBoard = ScoreBoard.Load();

        #endregion
        
    }
}
