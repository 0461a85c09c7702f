/*
 * Evaluates arithmetic formula strings made of decimal numbers, + - * /, brackets and a ^(...)
 * prefix that takes a square root. calculatefun replaces each ^ group, rightmost first, with the
 * square root of its value, then passes the remaining text to Parse. Parse converts the infix text
 * to postfix with ToPostfix, using an operator stack, and evaluates the result with a second stack
 * of numbers. Malformed input makes these methods return -10000, or 0 for a ^ without a bracket,
 * rather than throw. They hold no state, so callers can use them in any order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Linq;

namespace LORNETIA
{
    /// <summary>
    /// Has only static methods and no fields, so nothing is shared between calls.
    /// </summary>
    class CalFormula
    {
        #region 只保留加减乘除 開方 和括号算法
        /// <summary>
        /// 中缀表达式转后缀表达式
        /// </summary>
        public static string ToPostfix(string expression)
        {
            // Operators and '(' wait on this stack, while digits and '.' go straight to the
            // output. A space is written after each pushed operator so Parse can split adjacent
            // numbers. Example: "1+2*3" becomes "1 2 3*+".
            var stack = new Stack<char>();
            var postfix = new StringBuilder();
            for (int i = 0; i < expression.Length; i++)
            {
                char item = expression[i];
                // Input whitespace is dropped, so "1 2" becomes the single number 12. Numbers in
                // the output are separated only by the spaces added after operators.
                if (Char.IsWhiteSpace(item))
                    continue;
                switch (item)
                {
                    case '+':
                    case '-':
                        // + and - have the lowest precedence, so every operator down to the
                        // nearest open bracket is output first (left-associative).
                        while (stack.Count > 0)
                        {
                            char op1 = stack.Pop();
                            if (op1 == '(')
                            {
                                stack.Push(op1);
                                break;
                            }
                            postfix.Append(op1);
                        }
                        stack.Push(item);
                        postfix.Append(" ");
                        break;
                    case '*':
                    case '/':
                        // Pops only * and / of equal precedence; stops at a bracket or a
                        // lower-precedence + or -.
                        while (stack.Count > 0)
                        {
                            char op1 = stack.Pop();
                            if (op1 == '(')
                            {
                                stack.Push(op1);
                                break;
                            }
                            if (op1 == '+' || op1 == '-')
                            {
                                stack.Push(op1);
                                break;
                            }
                            postfix.Append(op1);
                        }
                        stack.Push(item);
                        postfix.Append(" ");
                        break;
                    case '(':
                        stack.Push(item);
                        break;
                    // A closing bracket outputs operators back to the matching '(' and discards
                    // both brackets. An unmatched ')' simply empties the stack.
                    case ')':
                        while (stack.Count > 0)
                        {
                            var op = stack.Pop();
                            if (op == '(')
                            {
                                break;
                            }
                            postfix.Append(op);
                        }
                        break;
                    // Any other character, digit or letter, is copied to the output unchecked, and
                    // Parse rejects non-numeric tokens.
                    default:
                        postfix.Append(item);
                        break;
                }
            }
            // Remaining operators are appended in stack order. A leftover '(' is appended too, and
            // Parse then returns -10000.
            while (stack.Count > 0)
            {
                postfix.Append(stack.Pop());
            }
            return postfix.ToString();
        }

        /// <summary>
        /// 转为后缀表达式后求值
        /// </summary>
        public static double Parse(string expression)
        {
            expression = ToPostfix(expression);
            // This stack holds operands for the postfix string. Each operator pops the right
            // operand first, so "8 2-" gives 8-2 = 6, not -6.
            var stack = new Stack<double>();
            for (int i = 0; i < expression.Length; i++)
            {
                char item = expression[i];
                if (Char.IsWhiteSpace(item))
                    continue;
                switch (item)
                {
                    case '+':
                        {
                            // -10000 signals a missing operand. A leading minus such as "-3"
                            // reaches this point, because its postfix " 3-" has only one operand.
                            if (stack.Count == 0) return -10000;
                            double op1 = stack.Pop();
                            if (stack.Count == 0) return -10000;
                            double op2 = stack.Pop();
                            stack.Push(op2 + op1);
                        }
                        break;
                    case '-':
                        {
                            if (stack.Count == 0) return -10000;
                            double op1 = stack.Pop();
                            if (stack.Count == 0) return -10000;
                            double op2 = stack.Pop();
                            stack.Push(op2 - op1);
                        }
                        break;
                    case '*':
                        {
                            if (stack.Count == 0) return -10000;
                            double op1 = stack.Pop();
                            if (stack.Count == 0) return -10000;
                            double op2 = stack.Pop();
                            stack.Push(op2 * op1);
                        }
                        break;
                    case '/':
                        {
                            if (stack.Count == 0) return -10000;
                            double op1 = stack.Pop();
                            if (stack.Count == 0) return -10000;
                            double op2 = stack.Pop();
                            // Division by zero is not checked, and double arithmetic yields
                            // infinity or NaN.
                            stack.Push(op2 / op1);
                        }
                        break;
                    default:
                        {
                            // Reads one number token. The first character is taken
                            // unconditionally, then digits and '.' follow, so "2.5+" yields "2.5"
                            // and stops at '+'.
                            int j = i;
                            var builder = new StringBuilder();
                            while (true)
                            {
                                builder.Append(expression[j]);
                                j++;
                                if (j >= expression.Length)
                                {
                                    break;
                                }

                                if (!Char.IsDigit(expression[j]) && expression[j] != '.')
                                {
                                    break;
                                }
                            }
                            // Moves i back to the last character of the number so the loop's i++
                            // lands on the next token.
                            i = j = j - 1;
                            string forcheck = builder.ToString();
                            // A token that does not start with a digit, such as a letter or a
                            // leftover '(', ends evaluation with -10000.
                            if (forcheck =="" || !Char.IsDigit(forcheck[0]))
                            {
                                return -10000;
                            }
                            stack.Push(double.Parse(builder.ToString()));
                        }
                        break;
                }
            }
            // Empty or all-space input leaves the stack empty and gives -10000. Any values below
            // the top are ignored.
            return stack.Count == 0 ? -10000 : stack.Peek();
        }

        /// <summary>
        /// Example: "2*^(16)+1" has its group "(16)" replaced by "4", becomes "2*4+1" and returns
        /// 9.
        /// </summary>
        public static double calculatefun(string s)
        {
            string str1 = s;
            // Rightmost '^' first, so nested roots inside a bracket are resolved before the outer
            // one.
            while (str1.Contains('^'))
            {
                int last = str1.LastIndexOf('^');

                // s3 is the text after the '^'. It must begin with '(' and is split at the
                // matching ')' into the group and the rest, s4.
                string s3 = str1.Substring(last + 1);
                int pairbracket = getpairbracket(s3);
                // '^' not followed by a bracketed group makes the whole formula evaluate to 0.
                if (pairbracket == -1)
                {
                    return 0;
                }
                string s4 = s3.Substring(pairbracket + 1);
                s3 = s3.Substring(0, pairbracket + 1);
                // Evaluates the group together with its own brackets. Any ^ inside it was already
                // replaced on an earlier pass, because the loop works from the right.
                double result = Parse(s3);
                // A negative result leaves the bracketed text in place, so the same '^' is gone
                // and the group is evaluated as a plain bracket.
                if (result >= 0)
                {
                    s3 = Math.Sqrt(result).ToString();
                }
                // Both branches build the same string, since Substring(0, 0) is empty, and the '^'
                // at position last is dropped either way.
                if (last == 0)
                {
                    str1 = s3 + s4;
                }
                else
                {
                    str1 = str1.Substring(0, last) + s3 + s4;
                }

            }
            return CalFormula.Parse(str1);

        }

        // 返回与第一个左括号匹配的右括号位置,无则返回-1
        private static int getpairbracket(string s)
        {
            if (s.Length < 2)//长度小于2不可能有成对括号
                return -1;

            //确定第一个符合是符合的左括号
            if (s[0] != '(')
                return -1;
            // A depth counter is used in place of a stack, starting at 1 for s[0]. Example:
            // "(1+(2))+3" reaches depth 2 at index 3 and 0 at index 6, which is returned.
            var stack = 1;

            //开始入栈出栈
            for (int i = 1; i < s.Length; i++)
            {
                char item = s[i];

                switch (item)
                {
                    case '(':
                        stack += 1;
                        break;
                    case ')':
                        stack -= 1;
                        break;
                    default:
                        break;
                }
                if (stack == 0)
                {
                    return i;
                }
            }
            // Brackets still open at the end of s give -1.
            return -1;
        }
        #endregion


    }
}
