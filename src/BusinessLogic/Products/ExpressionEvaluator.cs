/*
 * Parses and evaluates in one pass by recursive descent. Sum handles + and -, calls Product for *
 * and /, which calls Factor for signs, parentheses, numbers and variables. All three share the
 * cursor _pos, and Peek skips white space before each look. Operators at one level are applied
 * left to right, so "8-3-2" gives 3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zenlavo.BusinessLogic.Products
{
    /// <summary>
    /// Evaluates a price formula made of numbers, one-letter variables, + - * /, signs and
    /// parentheses, with * and / binding tighter than + and -. For example "R*1.5+F" with R = 10
    /// and F = 2 gives 17. A letter missing from the variables, or text that does not parse,
    /// throws; a division by zero gives an infinite result.
    /// </summary>
    public class ExpressionEvaluator
    {
        /// <summary>
        /// These fields hold the state of one evaluation and Evaluate resets them, so an instance
        /// must not run two evaluations at the same time.
        /// </summary>
        private string _text;
        private int _pos;
        private Dictionary<string, double> _variables;

        public double Evaluate(string expression, Dictionary<string, double> variables)
        {
            // A null expression becomes "", which Factor rejects with "Unexpected end of formula".
            _text = expression ?? "";
            _pos = 0;
            _variables = variables ?? new Dictionary<string, double>();
            double result = Sum();
            // This catches text left over after a complete sum. For "2 3", Sum returns 2 and Peek
            // stops at '3', giving "Unexpected '3' at position 3". Because Peek has skipped white
            // space, _pos indexes a real character here.
            if (Peek() != '\0')
            {
                throw new FormatException("Unexpected '" + _text[_pos] + "' at position " + (_pos + 1));
            }
            return result;
        }

        private double Sum()
        {
            double value = Product();
            // Each pass consumes the operator and one more product, so "2+3*4" gives 2+12 = 14.
            for (char op = Peek(); op == '+' || op == '-'; op = Peek())
            {
                _pos++;
                double right = Product();
                value = op == '+' ? value + right : value - right;
            }
            return value;
        }

        private double Product()
        {
            double value = Factor();
            for (char op = Peek(); op == '*' || op == '/'; op = Peek())
            {
                _pos++;
                double right = Factor();
                value = op == '*' ? value * right : value / right;
            }
            return value;
        }

        private double Factor()
        {
            char c = Peek();
            // The sign recurses into Factor, so it binds tighter than * and repeats: "--2" gives 2
            // and "-2*3" gives -6.
            if (c == '+' || c == '-')
            {
                _pos++;
                double value = Factor();
                return c == '-' ? -value : value;
            }
            if (c == '(')
            {
                _pos++;
                double value = Sum();
                // After the inner Sum, the next non-space character must be ')'. "(1+2" reaches
                // the end and throws here.
                if (Peek() != ')')
                {
                    throw new FormatException("Missing ')'");
                }
                _pos++;
                return value;
            }
            // Digits and dots are gathered without any check on the dots, so "1.2.3" or a lone "."
            // reaches double.Parse and throws FormatException. There is no exponent form.
            if (char.IsDigit(c) || c == '.')
            {
                int start = _pos;
                while (_pos < _text.Length && (char.IsDigit(_text[_pos]) || _text[_pos] == '.'))
                {
                    _pos++;
                }
                return double.Parse(_text.Substring(start, _pos - start), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            }
            // A variable is a single letter, so "RF" reads R, and then F is left over and rejected
            // in Evaluate.
            if (char.IsLetter(c))
            {
                _pos++;
                if (!_variables.TryGetValue(c.ToString(), out double value))
                {
                    throw new FormatException("Unknown variable '" + c + "'");
                }
                return value;
            }
            throw new FormatException(c == '\0' ? "Unexpected end of formula" : "Unexpected '" + c + "' at position " + (_pos + 1));
        }

        /// <summary>
        /// Skips white space and returns the next character, or '\0' at the end.
        /// </summary>
        private char Peek()
        {
            while (_pos < _text.Length && char.IsWhiteSpace(_text[_pos]))
            {
                _pos++;
            }
            return _pos < _text.Length ? _text[_pos] : '\0';
        }
    }
}
