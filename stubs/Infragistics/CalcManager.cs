// Stand-in for the Infragistics library (not served by any registry): the calc manager. It
// evaluates grid column formulas: numbers, "strings", [column] references, + - * /, comparisons
// and the functions if, count, sum, average, min and max.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinCalcManager
{
	public class UltraCalcManager : Component, ISupportInitialize
	{
		public UltraCalcManager() { }
		public UltraCalcManager(IContainer container) : this() { container.Add(this); }

		public Control ContainingControl { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Evaluates a formula; references are resolved by <paramref name="reference"/>.</summary>
		public object Evaluate(string formula, Func<string, object> reference)
		{
			var tokens = Regex.Matches(formula, @"\s*(\[[^\]]*\]|""[^""]*""|\d+(\.\d+)?|[A-Za-z_]+|<>|>=|<=|[-+*/(),<>=])").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
			int pos = 0;
			var result = Comparison(tokens, ref pos, reference);
			if (pos != tokens.Count) throw new FormatException("Unexpected '" + tokens[pos] + "' in formula");
			return result;
		}

		private object Comparison(List<string> t, ref int pos, Func<string, object> reference)
		{
			var left = Sum(t, ref pos, reference);
			if (pos < t.Count && new[] { ">", "<", ">=", "<=", "=", "<>" }.Contains(t[pos]))
			{
				string op = t[pos++];
				var right = Sum(t, ref pos, reference);
				int c = Comparer<double>.Default.Compare(Number(left), Number(right));
				switch (op)
				{
				case ">": return c > 0;
				case "<": return c < 0;
				case ">=": return c >= 0;
				case "<=": return c <= 0;
				case "=": return c == 0;
				default: return c != 0;
				}
			}
			return left;
		}

		private object Sum(List<string> t, ref int pos, Func<string, object> reference)
		{
			var value = Product(t, ref pos, reference);
			while (pos < t.Count && (t[pos] == "+" || t[pos] == "-"))
			{
				string op = t[pos++];
				double right = Number(Product(t, ref pos, reference));
				value = op == "+" ? Number(value) + right : Number(value) - right;
			}
			return value;
		}

		private object Product(List<string> t, ref int pos, Func<string, object> reference)
		{
			var value = Primary(t, ref pos, reference);
			while (pos < t.Count && (t[pos] == "*" || t[pos] == "/"))
			{
				string op = t[pos++];
				double right = Number(Primary(t, ref pos, reference));
				value = op == "*" ? Number(value) * right : Number(value) / right;
			}
			return value;
		}

		private object Primary(List<string> t, ref int pos, Func<string, object> reference)
		{
			string token = t[pos++];
			if (token == "(") { var v = Comparison(t, ref pos, reference); pos++; return v; }
			if (token == "-") return -Number(Primary(t, ref pos, reference));
			if (token.StartsWith("[")) return reference(token.Substring(1, token.Length - 2));
			if (token.StartsWith("\"")) return token.Substring(1, token.Length - 2);
			if (char.IsDigit(token[0])) return double.Parse(token, CultureInfo.InvariantCulture);
			var args = new List<object>();
			pos++; // (
			while (t[pos] != ")")
			{
				args.Add(Comparison(t, ref pos, reference));
				if (t[pos] == ",") pos++;
			}
			pos++; // )
			var numbers = args.Where(IsNumber).Select(Number).ToList();
			switch (token.ToLowerInvariant())
			{
			case "if": return Convert.ToBoolean(args[0]) ? args[1] : args[2];
			case "count": return (double)numbers.Count;
			case "sum": return numbers.Sum();
			case "average": return numbers.Average();
			case "min": return numbers.Min();
			case "max": return numbers.Max();
			// Any other function name throws here, so only if, count, sum, average, min and max
			// work in this stub; the Infragistics calc manager has a much larger built-in function
			// library.
			default: throw new FormatException("Unknown function " + token);
			}
		}

		private static bool IsNumber(object value)
		{
			return value != null && !(value is string) && !(value is DBNull) && !(value is bool) && value is IConvertible;
		}

		private static double Number(object value)
		{
			return IsNumber(value) ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : 0.0;
		}
	}
}
