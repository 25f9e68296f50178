using System.Drawing;
using System.Windows.Forms;

namespace TenkyTrainer2
{
    partial class WeakPointForm
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.imgBackground = new System.Windows.Forms.PictureBox();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.cmbQ = new System.Windows.Forms.ComboBox();
            this.lblQuestionSu = new System.Windows.Forms.Label();
            this.cmbDigit = new System.Windows.Forms.ComboBox();
            this.DigitSu = new System.Windows.Forms.Label();
            this.cmdStart = new System.Windows.Forms.Button();
            this.optNumberOnly = new System.Windows.Forms.RadioButton();
            this.optArithmetic = new System.Windows.Forms.RadioButton();
            this.cmdReset = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.txtReport = new System.Windows.Forms.TextBox();
            this.btnFinish = new System.Windows.Forms.Button();
            this.btnReview = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).BeginInit();
            this.SuspendLayout();
            // 
            // imgBackground
            // 
            this.imgBackground.Location = new System.Drawing.Point(0, -31);
            this.imgBackground.Name = "imgBackground";
            this.imgBackground.Size = new System.Drawing.Size(430, 471);
            this.imgBackground.TabIndex = 0;
            this.imgBackground.TabStop = false;
            // 
            // lblQuestion
            // 
            this.lblQuestion.TabIndex = 1;
            this.lblQuestion.BackColor = System.Drawing.Color.FromArgb(70,80,20);
            this.lblQuestion.Location = new System.Drawing.Point(66, 73);
            this.lblQuestion.Font = new System.Drawing.Font("MS UI Gothic", 12);
            this.lblQuestion.ForeColor = Color.White;
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(293, 49);
            this.lblQuestion.Text = "問題を開始してください";
            // 
            // txtInput
            // 
            this.txtInput.BackColor = System.Drawing.Color.FromArgb(70, 80, 20);
            this.txtInput.BorderStyle = BorderStyle.None;
            this.txtInput.Font = new System.Drawing.Font("MS UI Gothic", 12);
            this.txtInput.ForeColor = Color.White;
            this.txtInput.Location = new System.Drawing.Point(69, 116);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(290, 16);
            this.txtInput.TabIndex = 2;
            // 
            // cmbQ
            // 
            this.cmbQ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbQ.Location = new System.Drawing.Point(65, 240);
            this.cmbQ.Name = "cmbQ";
            this.cmbQ.Size = new System.Drawing.Size(50, 20);
            this.cmbQ.TabIndex = 3;
            // 
            // lblQuestionSu
            // 
            this.lblQuestionSu.TabIndex = 4;
            this.lblQuestionSu.Font = new System.Drawing.Font("MS UI Gothic", 9);
            this.lblQuestionSu.BackColor = System.Drawing.Color.Black;
            this.lblQuestionSu.ForeColor = Color.White;
            this.lblQuestionSu.Location = new System.Drawing.Point(65, 275);
            this.lblQuestionSu.Name = "lblQuestionSu";
            this.lblQuestionSu.Size = new System.Drawing.Size(120, 15);
            this.lblQuestionSu.Text = "何問に設定しますか？";
            // 
            // cmbDigit
            // 
            this.cmbDigit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDigit.Location = new System.Drawing.Point(230, 240);
            this.cmbDigit.Name = "cmbDigit";
            this.cmbDigit.Size = new System.Drawing.Size(50, 20);
            this.cmbDigit.TabIndex = 5;
            // 
            // DigitSu
            // 
            this.DigitSu.TabIndex = 6;
            this.DigitSu.Font = new System.Drawing.Font("MS UI Gothic", 9);
            this.DigitSu.BackColor = System.Drawing.Color.Black;
            this.DigitSu.ForeColor = Color.White;
            this.DigitSu.Location = new System.Drawing.Point(230, 275);
            this.DigitSu.Name = "DigitSu";
            this.DigitSu.Size = new System.Drawing.Size(140, 20);
            this.DigitSu.Text = "何桁で挑戦しますか？";
            // 
            // cmdStart
            // 
            this.cmdStart.Text = "開始 'S'";
            this.cmdStart.TabIndex = 7;
            this.cmdStart.BackColor = System.Drawing.Color.Black;
            this.cmdStart.ForeColor = Color.White;
            this.cmdStart.Location = new System.Drawing.Point(65, 305);
            this.cmdStart.Name = "cmdStart";
            this.cmdStart.Size = new System.Drawing.Size(60, 24);
            this.cmdStart.UseVisualStyleBackColor = false;
            // 
            // optNumberOnly
            // 
            this.optNumberOnly.BackColor = System.Drawing.Color.Black;
            this.optNumberOnly.ForeColor = Color.White;
            this.optNumberOnly.Location = new System.Drawing.Point(65, 175);
            this.optNumberOnly.Name = "optNumberOnly";
            this.optNumberOnly.Size = new System.Drawing.Size(90, 18);
            this.optNumberOnly.TabIndex = 9;
            this.optNumberOnly.TabStop = true;
            this.optNumberOnly.Text = "数字のみ '1'";
            this.optNumberOnly.UseVisualStyleBackColor = false;
            // 
            // optArithmetic
            // 
            this.optArithmetic.BackColor = System.Drawing.Color.Black;
            this.optArithmetic.ForeColor = Color.White;
            this.optArithmetic.Location = new System.Drawing.Point(65, 195);
            this.optArithmetic.Name = "optArithmetic";
            this.optArithmetic.Size = new System.Drawing.Size(120, 18);
            this.optArithmetic.TabIndex = 10;
            this.optArithmetic.TabStop = true;
            this.optArithmetic.Text = "四則演算つき '2'";
            this.optArithmetic.UseVisualStyleBackColor = false;
            // 
            // cmdReset
            // 
            this.cmdReset.BackColor = System.Drawing.Color.Black;
            this.cmdReset.Text = "リセット 'R'";
            this.cmdReset.ForeColor = Color.White;
            this.cmdReset.Location = new System.Drawing.Point(230, 305);
            this.cmdReset.Name = "cmdReset";
            this.cmdReset.Size = new System.Drawing.Size(70, 24);
            this.cmdReset.TabIndex = 11;
            this.cmdReset.UseVisualStyleBackColor = false;
            // 
            // btnBack
            // 
            this.btnBack.BackColor = System.Drawing.Color.Black;
            this.btnBack.Location = new System.Drawing.Point(118, 362);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(150, 30);
            this.btnBack.TabIndex = 13;
            this.btnBack.Text = "モードセレクトに戻る 'B'";
            this.btnBack.ForeColor = Color.White;
            this.btnBack.UseVisualStyleBackColor = false;
            // 
            // txtReport
            // 
            this.txtReport.Font = new System.Drawing.Font("MS UI Gothic", 10);
            this.txtReport.Location = new System.Drawing.Point(12, 23);
            this.txtReport.Name = "txtReport";
            this.txtReport.ReadOnly = true;
            this.txtReport.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtReport.Multiline = true;
            this.txtReport.Size = new System.Drawing.Size(398, 384);
            this.txtReport.TabIndex = 3;
            this.txtReport.Visible = false;
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(43, 446);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new System.Drawing.Size(100, 28);
            this.btnFinish.TabIndex = 2;
            this.btnFinish.Text = "閉じる 'C'";
            this.btnFinish.Visible = false;
            // 
            // btnReview
            // 
            this.btnReview.Location = new System.Drawing.Point(239, 446);
            this.btnReview.Name = "btnReview";
            this.btnReview.Size = new System.Drawing.Size(100, 28);
            this.btnReview.TabIndex = 1;
            this.btnReview.Text = "復習 'F'";
            this.btnReview.Visible = false;
            // 
            // btnRetry
            // 
            this.btnRetry.Location = new System.Drawing.Point(160, 412);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(100, 28);
            this.btnRetry.TabIndex = 0;
            this.btnRetry.Text = "リトライ";
            this.btnRetry.Visible = false;
            // 
            // WeakPointForm
            // 
            this.ClientSize = new System.Drawing.Size(420, 478);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnReview);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.txtReport);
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
            this.Name = "WeakPointForm";
            this.Text = "弱点克服";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.WeakPointForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imgBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.PictureBox imgBackground;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.ComboBox cmbQ;
        private System.Windows.Forms.Label lblQuestionSu;
        private System.Windows.Forms.ComboBox cmbDigit;
        private System.Windows.Forms.Label DigitSu;
        private System.Windows.Forms.Button cmdStart;
        private System.Windows.Forms.RadioButton optNumberOnly;
        private System.Windows.Forms.RadioButton optArithmetic;
        private System.Windows.Forms.Button cmdReset;
        private System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.TextBox txtReport;
        private System.Windows.Forms.Button btnFinish;
        private System.Windows.Forms.Button btnReview;
        private System.Windows.Forms.Button btnRetry;
    }
}
