/*
 * A menu form whose buttons each create a new mode form, show it and hide this menu, or end the
 * application. Hiding keeps this instance alive rather than disposing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TenkyTrainer2
{
    public class ModeSelectForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btnPractice, btnWeakPoint, btnScoreGame, btnSurvival,btnExit;
        private Label lblTitle;

        public ModeSelectForm()
        {
            InitializeComponent();
        }

        private void btnPractice_Click(object sender, EventArgs e)
        {
            new PracticeForm().Show();
            // Hide, not Close: this menu stays in memory. The practice screen's back button builds
            // a fresh ModeSelectForm instead of reshowing this one.
            this.Hide();
        }

        private void btnWeakPoint_Click(object sender, EventArgs e)
        {
            new WeakPointForm().Show();
            this.Hide();
        }

        private void btnScoreGame_Click(object sender, EventArgs e)
        {
            new ScoreGameForm().Show();
            this.Hide();
        }

        private void btnSurvival_Click(object sender, EventArgs e)
        {
            new SurvivalForm().Show();
            this.Hide();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form, including hidden menus and mode forms.
            Application.Exit();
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
            this.btnPractice = new Button();
            this.btnWeakPoint = new Button();
            this.btnScoreGame = new Button();
            this.btnSurvival = new Button();
            this.btnExit = new Button();
            this.lblTitle = new Label();
            this.SuspendLayout();
            // 
            // btnPractice
            // 
            this.btnPractice.Font = new Font("メイリオ", 12F);
            this.btnPractice.Location = new Point(60, 54);
            this.btnPractice.Margin = new Padding(2);
            this.btnPractice.Name = "btnPractice";
            this.btnPractice.Size = new Size(195, 30);
            this.btnPractice.TabIndex = 1;
            this.btnPractice.Text = "練習モード";
            this.btnPractice.UseVisualStyleBackColor = true;
            this.btnPractice.Click += new EventHandler(this.btnPractice_Click);
            // 
            // btnWeakPoint
            // 
            this.btnWeakPoint.Font = new Font("メイリオ", 12F);
            this.btnWeakPoint.Location = new Point(60, 96);
            this.btnWeakPoint.Margin = new Padding(2);
            this.btnWeakPoint.Name = "btnWeakPoint";
            this.btnWeakPoint.Size = new Size(195, 30);
            this.btnWeakPoint.TabIndex = 2;
            this.btnWeakPoint.Text = "苦手克服モード";
            this.btnWeakPoint.UseVisualStyleBackColor = true;
            this.btnWeakPoint.Click += new EventHandler(this.btnWeakPoint_Click);
            // 
            // btnScoreGame
            // 
            this.btnScoreGame.Font = new Font("メイリオ", 12F);
            this.btnScoreGame.Location = new Point(60, 138);
            this.btnScoreGame.Margin = new Padding(2);
            this.btnScoreGame.Name = "btnScoreGame";
            this.btnScoreGame.Size = new Size(195, 30);
            this.btnScoreGame.TabIndex = 3;
            this.btnScoreGame.Text = "得点ゲーム";
            this.btnScoreGame.UseVisualStyleBackColor = true;
            this.btnScoreGame.Click += new EventHandler(this.btnScoreGame_Click);
            // 
            // btnSurvival
            // 
            this.btnSurvival.Font = new Font("メイリオ", 12F);
            this.btnSurvival.Location = new Point(60, 180);
            this.btnSurvival.Margin = new Padding(2);
            this.btnSurvival.Name = "btnSurvival";
            this.btnSurvival.Size = new Size(195, 30);
            this.btnSurvival.TabIndex = 4;
            this.btnSurvival.Text = "サバイバルモード";
            this.btnSurvival.UseVisualStyleBackColor = true;
            this.btnSurvival.Click += new EventHandler(this.btnSurvival_Click);
            // 
            // btnExit
            // 
            this.btnExit.Font = new Font("メイリオ", 10F);
            this.btnExit.Location = new Point(112, 240);
            this.btnExit.Margin = new Padding(2);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(90, 24);
            this.btnExit.TabIndex = 5;
            this.btnExit.Text = "終了";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("メイリオ", 15F);
            this.lblTitle.Location = new Point(30, 12);
            this.lblTitle.Margin = new Padding(2, 0, 2, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(255, 24);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "テンキートレーナ2";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // ModeSelectForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(315, 288);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.btnPractice);
            this.Controls.Add(this.btnWeakPoint);
            this.Controls.Add(this.btnScoreGame);
            this.Controls.Add(this.btnSurvival);
            this.Controls.Add(this.btnExit);
            this.Margin = new Padding(2);
            this.Name = "ModeSelectForm";
            this.Text = "モード選択";
            this.ResumeLayout(false);
        }
    }
}
