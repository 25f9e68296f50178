/*
 * Builds the whole list of random problems up front and then walks through it with a cursor. The
 * constructor calls MakeProblem once per question. GetCurrentProblem and MoveNext then read and
 * advance NowQ, which never goes past Problems.Count.
 */
using System;
using System.Collections.Generic;

namespace TenkyTrainer2
{
    /// <summary>
    /// 1回分の出題。問題はすべてコンストラクタで作り、NowQ（0始まり）で現在の問題を指す。
    /// </summary>
    public class ProblemSession
    {
        // テンキーにある四則演算の記号
        private const string Operators = "+-*/";
        /// <summary>
        /// Shared by every session and every call, so all problems come from one generator.
        /// </summary>
        private static readonly Random random = new Random();

        public List<string> Problems { get; } = new List<string>();
        public int NowQ { get; private set; }

        public ProblemSession(int questionCount, int digits, bool withArithmetic)
        {
            for (int i = 0; i < questionCount; i++)
            {
                Problems.Add(MakeProblem(digits, withArithmetic));
            }
        }

        // 最後の問題を過ぎたら null
        public string GetCurrentProblem()
        {
            return NowQ < Problems.Count ? Problems[NowQ] : null;
        }

        // 次の問題へ進む。残りがなければ false
        public bool MoveNext()
        {
            // The increment stops at Count, so repeated calls past the end leave NowQ at Count and
            // keep returning false.
            if (NowQ < Problems.Count) NowQ++;
            return NowQ < Problems.Count;
        }

        // digits 文字の問題を作る。四則演算つきでは "12+34" のように、先頭と末尾を除く位置へ
        // 隣り合わないように記号を置く（3文字以上なら必ず1つ以上）
        private static string MakeProblem(int digits, bool withArithmetic)
        {
            var chars = new char[digits];
            for (int i = 0; i < digits; i++)
            {
                chars[i] = (char)('0' + random.Next(10));
            }

            if (withArithmetic && digits >= 3)
            {
                // Forces one sign at an index from 1 to digits-2, so an inner slot always holds an
                // operator; with digits 3 it always lands in the middle.
                chars[random.Next(1, digits - 1)] = Operators[random.Next(Operators.Length)];
                for (int i = 1; i < digits - 1; i++)
                {
                    // The check covers the slot itself as well as both neighbours, so a new sign
                    // never sits next to an existing sign and never overwrites one.
                    bool nearSign = IsOperator(chars[i - 1]) || IsOperator(chars[i]) || IsOperator(chars[i + 1]);
                    // Each remaining free inner slot gets a one-in-four chance of a sign.
                    if (!nearSign && random.Next(4) == 0)
                    {
                        chars[i] = Operators[random.Next(Operators.Length)];
                    }
                }
            }
            return new string(chars);
        }

        private static bool IsOperator(char c)
        {
            return Operators.IndexOf(c) >= 0;
        }
    }
}
