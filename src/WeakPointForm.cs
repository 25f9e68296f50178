/*
 * Runs one typing drill at a time. StartSession fills problems from a ProblemSession built from
 * the count, digit and operator choices, and ShowCurrentQuestion shows problems[nowIndex].
 * TxtInput_KeyPress rejects any key that would stop the input from being a prefix of the target,
 * and tallies the rejected key by expected character and by preceding character.
 * TxtInput_TextChanged calls CheckAnswerOrFinish once the input equals the target; that method
 * scores the problem, advances nowIndex, and calls ShowAnalysis after the last one. ShowAnalysis
 * copies the wrongly typed problems into reviewProblems for a review pass. The form's KeyDown
 * handles the letter and digit shortcuts; sessionCleanup clears all of the shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;

namespace TenkyTrainer2
{
    /// <summary>
    /// 弱点克服専用フォーム
    /// </summary>
    public partial class WeakPointForm : Form
    {
        /// <summary>
        /// Working list for the current pass. It is replaced by a copy, never shared, so removing
        /// items during review leaves reviewProblems and the session source untouched.
        /// </summary>
        private List<string> problems = new List<string>();
        /// <summary>
        /// Index into problems. IsSessionActive treats any value outside 0..Count-1 as "no
        /// session".
        /// </summary>
        private int nowIndex = 0;
        /// <summary>
        /// Running sum of target lengths of the problems completed so far; it is the denominator of
        /// the accuracy in ShowAnalysis.
        /// </summary>
        private int totalCharsAll = 0;
        /// <summary>
        /// Running sum of target positions typed without a rejected key at that position; it is the
        /// numerator of the accuracy.
        /// </summary>
        private int correctCharsAll = 0;

        // 誤字カウント
        private Dictionary<char, int> mistakeCounts = new Dictionary<char, int>();
        // 直前文字ごとの間違い回数
        private Dictionary<char, int> prevCharCounts = new Dictionary<char, int>();
        // 間違えた問題（文字列のまま）
        private List<string> wrongProblems = new List<string>();
        // 復習用リスト
        private List<string> reviewProblems = new List<string>();
        /// <summary>
        /// Selects which branch CheckAnswerOrFinish takes once an answer is complete.
        /// </summary>
        private bool isReviewMode = false;

        // 現在の問題で間違えたかどうかを追跡
        private bool currentProblemHadMistake = false;
        // 現在の問題で実際に間違えたインデックス（位置）セット
        private HashSet<int> currentProblemMistypedPositions = new HashSet<int>();

        /// <summary>
        /// Controls are created first, then InitUI fills and wires them and leaves the screen in
        /// its top state.
        /// </summary>
        public WeakPointForm()
        {
            InitializeComponent();
            // Lets WeakPointForm_KeyDown see each key before the focused control, so the shortcuts
            // work while the input box or a combo box has focus.
            this.KeyPreview = true;
            InitUI();
        }

        /// <summary>
        /// Fills both combo boxes with 1 to 20, sets the defaults, attaches every event handler
        /// once, and ends in the top state.
        /// </summary>
        private void InitUI()
        {
            imgBackground.Image = TenkyTrainer2.Properties.Resources.Copilot_20260128_082142; // 画像を指定する
            imgBackground.SizeMode = PictureBoxSizeMode.StretchImage; // 拡大表示する

            cmbQ.Items.Clear();
            for (int i = 1; i <= 20; i++)
                cmbQ.Items.Add(i);

            cmbDigit.Items.Clear();
            for (int i = 1; i <= 20; i++)
                cmbDigit.Items.Add(i);

            // Index 5 in the digit list is the value 6.
            cmbQ.SelectedIndex = 9;   // 10 を初期値に設定（10 は 1 始まりのインデックスで 9 番目）
            cmbDigit.SelectedIndex = 5;
            optNumberOnly.Checked = true;
            // The two combo boxes swallow keyboard input, so keys pressed while one has focus
            // cannot change its selection; the keys still reach the form-level shortcuts through
            // KeyPreview.
            cmbQ.KeyPress += (s, e) => { e.Handled = true; }; // 文字入力を完全にブロック
            cmbQ.KeyDown += (s, e) => { e.SuppressKeyPress = true; };

            cmbDigit.KeyPress += (s, e) => { e.Handled = true; };
            cmbDigit.KeyDown += (s, e) => { e.SuppressKeyPress = true; };
            txtInput.KeyPress += TxtInput_KeyPress;
            txtInput.TextChanged += TxtInput_TextChanged;
            txtInput.KeyDown += TxtInput_KeyDown;

            cmdStart.Click += cmdStart_Click;
            cmdReset.Click += cmdReset_Click;
            btnBack.Click += btnBack_Click;
            btnFinish.Click += BtnFinish_Click;
            btnReview.Click += BtnReview_Click;
            btnRetry.Click += BtnRetry_Click;

            // The handlers must be attached before this call; it depends on the controls already
            // being configured.
            ResetToTop();
        }

        /// <summary>
        /// Returns the form to its idle state from anywhere (results screen, mid-session, or
        /// startup). All session data is discarded and every setting control is enabled again.
        /// </summary>
        private void ResetToTop()
        {
            sessionCleanup();

            // 画面をトップ状態に戻す（ラベルを初期に、入力欄はクリア）
            txtReport.Visible = false;
            btnFinish.Visible = false;
            btnReview.Visible = false;
            btnRetry.Visible = false;

            lblQuestion.Text = "問題を開始してください";
            txtInput.Text = "";
            txtInput.Enabled = true;
            txtInput.Visible = true;

            cmbQ.Enabled = true;
            cmbDigit.Enabled = true;
            optNumberOnly.Enabled = true;
            optArithmetic.Enabled = true;
            cmdStart.Enabled = true;
            cmdReset.Enabled = true;

            // フォーカスを開始ボタンに戻す（Enter で開始可能）
            try
            {
                // Makes Start the form's default button. StartSession clears this while a drill
                // runs so that Enter in the input box does not restart.
                this.AcceptButton = cmdStart;          // フォームレベルの既定ボタンを設定
                this.ActiveControl = cmdStart;         // フォーカスを開始ボタンに移す
                cmdStart.Focus();                      // 念のため明示的にフォーカス
            }
            catch
            {
                // 環境依存の懸念があるため失敗しても無視
            }
        }

        /// <summary>
        /// Clears every per-session field, reviewProblems and isReviewMode included, so anything
        /// meant to survive a reset has to be copied out before this is called.
        /// </summary>
        private void sessionCleanup()
        {
            problems.Clear();
            nowIndex = 0;
            totalCharsAll = 0;
            correctCharsAll = 0;
            mistakeCounts.Clear();
            prevCharCounts.Clear();
            wrongProblems.Clear();
            isReviewMode = false;
            reviewProblems.Clear();
            currentProblemHadMistake = false;
            currentProblemMistypedPositions.Clear();
        }

        /// <summary>
        /// Also reached from the S and Enter shortcuts when no session is active.
        /// </summary>
        private void cmdStart_Click(object sender, EventArgs e)
        {
            // Started from the results screen too, so the report gives way to the input box.
            ResetToTop();
            StartSession(false);
        }

        /// <summary>
        /// The counts are read from the combo boxes at this point, so a change of settings takes
        /// effect at the next start.
        /// </summary>
        private void StartSession(bool useReview)
        {
            // 必ずセッション状態をクリアしてから新しく始める（リトライで重複を防ぐ）
            sessionCleanup();

            int targetCount = Convert.ToInt32(cmbQ.SelectedItem);
            int digits = Convert.ToInt32(cmbDigit.SelectedItem);
            bool useOperator = optArithmetic.Checked;

            if (!useReview)
            {
                var sess = new ProblemSession(targetCount, digits, useOperator);
                // ToList takes a private copy of the generated problems.
                problems = sess.Problems.ToList();
            }
            else
            {
                // 復習モードのときは reviewProblems を使う
                problems = reviewProblems.ToList();
                // With nothing to review, a message is shown and the form returns to its top
                // state.
                if (problems.Count == 0)
                {
                    MessageBox.Show("復習する問題がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    ResetToTop();
                    return;
                }
            }

            // Both fields are set after the problems are in place, because ShowCurrentQuestion and
            // IsSessionActive read them.
            nowIndex = 0;
            isReviewMode = useReview;

            // 実行中は Enter の既定ボタンを解除
            try { this.AcceptButton = null; } catch { }

            // Clears the per-problem mistake flags before the first keystroke can be scored.
            ShowCurrentQuestion();

            txtInput.Enabled = true;
            txtInput.Text = "";
            txtInput.Focus();

            // 半角英数モードに設定（IME 対応）
            IMEHelper.SetIMEToHalfWidth(this);
        }

        /// <summary>
        /// Resets the per-problem mistake tracking, then shows the problem at nowIndex with its
        /// 1-based position; for example, nowIndex 2 of 10 problems shows "問題 3/10".
        /// </summary>
        private void ShowCurrentQuestion()
        {
            currentProblemHadMistake = false;
            currentProblemMistypedPositions.Clear();

            // An out-of-range index shows a placeholder and leaves the input box as it is.
            if (nowIndex < 0 || nowIndex >= problems.Count)
            {
                lblQuestion.Text = "問題がありません";
                return;
            }

            lblQuestion.Text = $"問題 {nowIndex + 1}/{problems.Count}\r\n{problems[nowIndex]} を打て";
            txtInput.Text = "";
            txtInput.SelectionStart = 0;
            txtInput.Focus();
        }

        /// <summary>
        /// Decides each printable key before it reaches the text box. A key is accepted only if the
        /// text it would produce is still a prefix of the target, so the box never holds a wrong
        /// character.
        /// </summary>
        private void TxtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 制御キーはそのまま（バックスペース等を許可）
            if (char.IsControl(e.KeyChar))
                return;

            // Enter は PreviewKeyDown / KeyDown 側で処理するのでここでは無視
            if (e.KeyChar == '\r')
            {
                e.Handled = true;
                return;
            }

            // 入力が受け付けられる状態かチェック： 見えていない／セッション外ならショートカットだけ許可
            if (!IsSessionActive())
            {
                // ‘F’ のみ許可（リアルタイムは許しません）
                if (char.ToUpper(e.KeyChar) == 'F')
                    return;

                // At the top state and on the results screen, every other printable key is
                // dropped, so pressing S or 1 never leaves a stray character in the box.
                e.Handled = true;
                return;
            }

            // B, C, F and R act through the form's KeyDown and are never answer input. Their key
            // press still arrives, even while a confirmation dialog is open, and is not a miss.
            char upper = char.ToUpper(e.KeyChar);
            if (upper == 'B' || upper == 'C' || upper == 'F' || upper == 'R')
            {
                e.Handled = true;
                return;
            }

            // 仮の結果文字列を作る（選択範囲を置換する可能性を考慮）
            string curText = txtInput.Text ?? "";
            // Negative values are clamped to 0, which keeps the Substring calls below in range.
            int selStart = Math.Max(0, txtInput.SelectionStart);
            int selLen = Math.Max(0, txtInput.SelectionLength);

            string resultStr;
            try
            {
                // Predicts the text after the key replaces the selection. With text "125",
                // selection start 2 and length 1, pressing '3' gives "12" + "3" + "" = "123".
                resultStr = curText.Substring(0, selStart) + e.KeyChar + curText.Substring(Math.Min(curText.Length, selStart + selLen));
            }
            catch
            {
                // If the selection is out of range, the key is treated as appended to the end.
                resultStr = curText + e.KeyChar;
            }

            // A null problem is compared as an empty target.
            string correct = problems[nowIndex] ?? "";

            // 正しい問題文の次の文字と入力が一致するか
            if (!correct.StartsWith(resultStr))
            {
                // 間違い：現在の選択位置（挿入位置）の文字を誤入力として記録
                int posAtInsert = selStart; // 選択で消えたら selStart が挿入位置
                // The miss is charged to the character the user should have typed. Example: with
                // target "4827", typed "48" and key '9', the candidate "489" fails the prefix
                // test, so position 2 charges '2' and position 1 charges '8' in prevCharCounts.
                if (posAtInsert >= 0 && posAtInsert < correct.Length)
                {
                    char wrongTarget = correct[posAtInsert];
                    if (!mistakeCounts.ContainsKey(wrongTarget))
                        mistakeCounts[wrongTarget] = 0;
                    mistakeCounts[wrongTarget]++;
                }

                // 直前文字側の間違いも記録（挿入位置より1つ前がある場合）
                int prevPos = posAtInsert - 1;
                // A miss at position 0 has no preceding character and adds nothing to
                // prevCharCounts.
                if (prevPos >= 0 && prevPos < correct.Length)
                {
                    char prev = correct[prevPos];
                    if (!prevCharCounts.ContainsKey(prev))
                        prevCharCounts[prev] = 0;
                    prevCharCounts[prev]++;
                }

                // 現在の挿入位置を誤入力位置として記録（集合に挿入）
                if (posAtInsert >= 0)
                    currentProblemMistypedPositions.Add(posAtInsert);

                // この問題の誤打フラグ
                currentProblemHadMistake = true;

                // ビープ音
                try { System.Media.SystemSounds.Beep.Play(); } catch { }
                // 間違いは入力欄に反映しない（文字は表示しない）
                e.Handled = true;
            }

            // 正しい場合は e.Handled = false のまま → 文字が追加される
        }

        /// <summary>
        /// Hiding txtInput (as ShowAnalysis does) makes this false even while problems still hold
        /// data, so the results screen counts as outside a session.
        /// </summary>
        private bool IsSessionActive()
        {
            return txtInput.Visible &&
                   problems != null &&
                   problems.Count > 0 &&
                   nowIndex >= 0 &&
                   nowIndex < problems.Count;
        }

        /// <summary>
        /// Enter in the input box never becomes text; it is passed to the form's shortcut logic
        /// instead.
        /// </summary>
        private void TxtInput_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter の扱い（TxtInput にフォーカスがあるとき）
            if (e.KeyCode == Keys.Return)
            {
                // Suppressing the key press stops Enter from reaching TxtInput_KeyPress.
                e.SuppressKeyPress = true;
                // ここでフォームの KeyDown と同様に扱う（既存ロジックを再利用）
                WeakPointForm_KeyDown(this, e);
            }
        }

        /// <summary>
        /// Runs on every change, including the programmatic clears in ShowCurrentQuestion and
        /// StartSession; those never match a non-empty target, so they do not advance.
        /// </summary>
        private void TxtInput_TextChanged(object sender, EventArgs e)
        {
            if (!IsSessionActive()) return;

            // 入力が問題文と「完全一致」したら出題完了とみなして判定へ
            string correctText = problems[nowIndex] ?? "";
            // An exact match is the only way an answer completes; because wrong keys are blocked,
            // the user types the whole target before the next problem appears.
            if ((txtInput.Text ?? "") == correctText)
            {
                CheckAnswerOrFinish();
            }
        }

        /// <summary>
        /// 出力（入力が完成した時の処理）
        /// </summary>
        private void CheckAnswerOrFinish()
        {
            // Scores the finished problem, then either moves to the next one or ends the pass with
            // ShowAnalysis.
            if (!IsSessionActive()) return;

            string correctText = problems[nowIndex];
            // Leading and trailing whitespace is trimmed before comparing, so only the inner text
            // is checked against the target.
            string inputText = (txtInput.Text ?? "").Trim(); // 両端を削る（普通は不要だが安全のため）

            // 空入力はスキップ
            if (string.IsNullOrEmpty(inputText)) return;

            // --------------------------
            // 正打率の算出は「1文字ずつ比較」で行う（順番が合っているかを見る）
            // --------------------------
            int correctCount = 0;
            // A position earns credit only if it matches and no key was rejected there. Target
            // "4827" with one miss at position 2 gives correctCount 3.
            for (int i = 0; i < correctText.Length; i++)
            {
                if (i < inputText.Length)
                {
                    // 一致していて、かつその位置に現在のセッションで間違いが記録されていなければ正解とみなす
                    if (inputText[i] == correctText[i] && !currentProblemMistypedPositions.Contains(i))
                        correctCount++;
                }
                else
                {
                    break;
                }
            }

            // -------------
            // 位置ごとに比較し、一致した文字と入力側の食い違う文字を数える
            // -------------
            int maxLen = Math.Max(correctText.Length, inputText.Length);
            int correctChars = 0;   // 同じ位置で一致した文字数
            int extraLetters = 0; // 入力側にあって正答と食い違う文字の数

            // Compares position by position up to the longer length, padding with '\0'. Target
            // "123" against input "1243" counts position 2 ('3' vs '4') and position 3 (extra
            // '3'), so extraLetters is 2; a shorter input adds nothing for the missing tail.
            for (int i = 0; i < maxLen; i++)
            {
                char a = i < correctText.Length ? correctText[i] : '\0';
                char b = i < inputText.Length ? inputText[i] : '\0';

                if (a == b)
                {
                    if (a != '\0') correctChars++;
                }
                else if (b != '\0')
                {
                    extraLetters++;
                }
            }

            // Credit is added even when the problem is wrong, so the accuracy reflects every
            // completed problem.
            totalCharsAll += correctText.Length; // 累計は正答の文字数
            correctCharsAll += correctCount;

            // -------------------------------
            // 間違え判定：食い違う文字または誤打があれば不正解
            // -------------------------------
            bool isIncorrect = (extraLetters > 0) || currentProblemHadMistake;

            // -------------------------------
            // 見直しと通常で分岐
            // -------------------------------
            if (isReviewMode)
            {
                // In review, a clean answer removes the problem from wrongProblems, from
                // reviewProblems and from the working list. The next ShowAnalysis therefore lists
                // only the problems still missed.
                if (!isIncorrect)
                {
                    // 見直しで正解できたら review リストから削除
                    wrongProblems.Remove(correctText);
                    reviewProblems.Remove(correctText);
                    // Removing the current item shifts the next one into nowIndex, which is why
                    // the index is not incremented here.
                    problems.RemoveAt(nowIndex);
                    // nowIndex はそのまま（削除後は次の問題が同じインデックスに来る）
                    currentProblemHadMistake = false;
                    currentProblemMistypedPositions.Clear();

                    // After the last remaining item is removed, nowIndex equals Count and the pass
                    // ends.
                    if (nowIndex >= problems.Count)
                    {
                        ShowAnalysis();
                        return;
                    }
                    else
                    {
                        ShowCurrentQuestion();
                        return;
                    }
                }
                else
                {
                    // 見直しで不正解 → 次へ
                    currentProblemHadMistake = false;
                    currentProblemMistypedPositions.Clear();
                    // A wrong answer in review stays in wrongProblems, and the pass moves on.
                    nowIndex++;

                    if (nowIndex >= problems.Count)
                    {
                        ShowAnalysis();
                        return;
                    }
                    ShowCurrentQuestion();
                    return;
                }
            }
            else
            {
                // 通常モードで間違っていたら wrongProblems に記録（重複チェック）
                if (isIncorrect && !isReviewMode)
                {
                    // A problem text that occurs more than once is recorded once.
                    if (!wrongProblems.Contains(correctText))
                        wrongProblems.Add(correctText);
                }

                currentProblemHadMistake = false;
                currentProblemMistypedPositions.Clear();
                nowIndex++;

                if (nowIndex >= problems.Count)
                {
                    ShowAnalysis();
                    return;
                }

                ShowCurrentQuestion();
                return;
            }
        }

        /// <summary>
        /// 分析表示（ボタン配置を動的に調整）
        /// </summary>
        private void ShowAnalysis()
        {
            // コントロールの表示を調整
            txtReport.Visible = true;
            btnFinish.Visible = true;
            btnReview.Visible = true;
            btnRetry.Visible = false;  // 結果表示時は見せない（開始に戻る）

            txtInput.Visible = false;

            // レポート作成
            var sb = new StringBuilder();

            sb.AppendLine("==== 結果（要約） ====");
            // No completed characters gives 0% instead of a division by zero; 37 of 40 characters
            // prints 92.50%.
            double accuracy = totalCharsAll == 0 ? 0.0 : 100.0 * correctCharsAll / totalCharsAll;
            sb.AppendLine($"全文字数: {totalCharsAll}");
            sb.AppendLine($"正しく入力できた文字数: {correctCharsAll}");
            sb.AppendLine($"正答率: {accuracy:F2}%");
            sb.AppendLine();

            sb.AppendLine("==== 間違えた文字（回数順） ====");
            if (mistakeCounts.Count == 0)
                sb.AppendLine("なし");
            else
            {
                // Sorted by count, most frequent first.
                foreach (var kv in mistakeCounts.OrderByDescending(kv => kv.Value))
                    sb.AppendLine($"{kv.Key} : {kv.Value}回");
            }
            sb.AppendLine();

            sb.AppendLine("==== 間違いの傾向（この文字のあとに間違いやすい） ====");
            sb.AppendLine("この文字のあとに間違えた(回数順)");
            if (prevCharCounts.Count == 0)
                sb.AppendLine("なし");
            else
            {
                foreach (var kv in prevCharCounts.OrderByDescending(kv => kv.Value))
                    sb.AppendLine($"{kv.Key} : {kv.Value}回");
            }
            sb.AppendLine();

            sb.AppendLine("==== 間違えた問題（一覧） ====");
            if (wrongProblems.Count == 0)
                sb.AppendLine("なし");
            else
            {
                for (int k = 0; k < wrongProblems.Count; k++)
                    sb.AppendLine(wrongProblems[k] ?? "");
            }

            txtReport.Text = sb.ToString();

            // 復習リストとして改めて格納（完了ボタンを押さないうちに表示しているかもしれないので）
            reviewProblems = wrongProblems.ToList();

            // ボタンのフォーカスとEnter 既定を結果ボタンにセット
            try
            {
                // Makes btnFinish the form's default button and gives it focus.
                this.AcceptButton = btnFinish; // Enter を既定ボタンにする
                this.ActiveControl = btnFinish; // フォーカスを移す
                btnRetry.Focus(); // 念のため明示的にフォーカス
            }
            catch { }
        }

        // 閉じる
        private void BtnFinish_Click(object sender, EventArgs e)
        {
            ResetToTop();
        }

        // 復習
        private void BtnReview_Click(object sender, EventArgs e)
        {
            // 復習ボタンを押したら復習に入る
            if (reviewProblems == null || reviewProblems.Count == 0)
            {
                MessageBox.Show("復習する問題がありません。", "確認", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 表示を切替
            txtReport.Visible = false;
            btnFinish.Visible = false;
            btnReview.Visible = false;
            btnRetry.Visible = false;
            // Counters are reset, but wrongProblems is kept so that clean review answers can be
            // removed from it.
            problems = reviewProblems.ToList();
            nowIndex = 0;
            isReviewMode = true;
            totalCharsAll = 0;
            correctCharsAll = 0;
            mistakeCounts.Clear();
            prevCharCounts.Clear();

            // Enter の既定解除
            try { this.AcceptButton = null; } catch { }

            // UI に見えるように切り替え、出題開始
            txtInput.Visible = true;
            ShowCurrentQuestion();
            txtInput.Enabled = true;
            txtInput.Text = "";
            txtInput.Focus();
        }

        /// <summary>
        /// Acts only during review with problems left; otherwise the click does nothing.
        /// </summary>
        private void BtnRetry_Click(object sender, EventArgs e)
        {
            // 【復習モードの時だけリトライを許可】おそれたらモード選択でやり直し
            if (isReviewMode && reviewProblems != null && reviewProblems.Count > 0)
            {
                // 復習モード用にコピー
                problems = reviewProblems.ToList();
                nowIndex = 0;
                totalCharsAll = 0;
                correctCharsAll = 0;
                mistakeCounts.Clear();
                prevCharCounts.Clear();
                // 結果表示を隠して入力に戻す
                txtReport.Visible = false;
                btnRetry.Visible = false;
                txtInput.Visible = true;
                ShowCurrentQuestion();
                txtInput.Focus();
            }
        }

        // リセット
        private void cmdReset_Click(object sender, EventArgs e)
        {
            ResetToTop();
        }

        // モードセレクトへ戻る
        private void btnBack_Click(object sender, EventArgs e)
        {
            // モードセレクトへ戻る処理
            ModeSelectForm modeForm = new ModeSelectForm();
            // Opens the mode select form and then closes this one.
            modeForm.Show();
            this.Close();
        }

        /// <summary>
        /// Letter shortcuts are checked before the session test, so B, C, F and R work both during
        /// a drill and outside one. Their characters are still filtered separately in
        /// TxtInput_KeyPress.
        /// </summary>
        private void WeakPointForm_KeyDown(object sender, KeyEventArgs e)
        {
            // グローバルショートカットは最優先で処理（制御キーを入力に流さない）

            // B → モードセレクトに戻る（セッション中は確認ダイアログを出す）
            if (e.KeyCode == Keys.B)
            {
                // A confirmation is asked for only while a drill is running; from the top or
                // results screen B leaves at once.
                if (IsSessionActive())
                {
                    if (MessageBox.Show("本当にモードセレクト画面に戻りますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                btnBack_Click(sender, EventArgs.Empty);
                e.Handled = true;
                return;
            }

            // C を押したときの処理（順位表示／閉じる）
            if (e.KeyCode == Keys.C)
            {
                // On the results screen C returns to the top state; in either case it only changes
                // btnFinish's caption and does not stop a running drill.
                if (txtReport.Visible)
                {
                    ResetToTop();
                    btnFinish.Text = "順位表示 'C'";
                }
                else
                {
                    btnFinish.Text = "閉じる 'C'";
                }
                e.Handled = true;
                return;
            }

            // F を押したときの処理（復習へ）
            if (e.KeyCode == Keys.F)
            {
                if (txtReport.Visible)
                {
                    BtnReview_Click(sender, EventArgs.Empty);
                    e.Handled = true;
                    return;
                }

                // 結果が出ていないときは F を何もしない（ただしリアルタイムで文字を入力しない）
                e.Handled = true;
                return;
            }

            // R → リセット（セッション中は確認）
            if (e.KeyCode == Keys.R)
            {
                // Confirmation is required only during a drill.
                if (IsSessionActive())
                {
                    if (MessageBox.Show("本当にリセットしますか？", "確認", MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        // On No, the key is left unhandled; TxtInput_KeyPress still drops the R
                        // character.
                        return;
                    }
                }

                ResetToTop();
                e.Handled = true;
                return;
            }

            // セッション中にそれ以外のキーは何もしない（書き込みは KeyPress / TextChanged 側でブロック／判定するため）
            if (IsSessionActive()) return;
            else
            {
                // Reached only outside a drill. The character for S, 1 or 2 is also dropped by
                // TxtInput_KeyPress, so these keys act only as shortcuts here.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.S)
                {
                    // 開始相当の処理（未開始時のみ）
                    cmdStart_Click(sender, EventArgs.Empty);
                    e.Handled = true;
                    return;
                }
                // Both the main-row and numeric-keypad digits select a mode; during a drill they
                // are answer input instead.
                if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
                {
                    optNumberOnly.Checked = true;
                    e.Handled = true;
                    return;
                }
                if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
                {
                    optArithmetic.Checked = true;
                    e.Handled = true;
                    return;
                }
            }
        }
    }
}
