// Stand-in for SQL Server's T-SQL dialect, for this project's tests and start on MariaDB: rewrites the T-SQL that
// EF6's SQL Server generator and the program's raw commands produce into MariaDB SQL when a command runs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class SqlTranslator
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        // T-SQL rewrite rules applied in order to the text with its string literals taken out.
        private static readonly KeyValuePair<Regex, string>[] Rules =
        {
            Rule(@"\[dbo\]\.|\bdbo\.", ""),
            Rule(@"\[([^\]]*)\]", "`$1`"),
            Rule(@"\bINSERT\s+(?!INTO\b)", "INSERT INTO "),
            Rule(@"\bDELETE\s+(?!FROM\b)", "DELETE FROM "),
            Rule(@"\bscope_identity\s*\(\s*\)", "LAST_INSERT_ID()"),
            Rule(@"@@ROWCOUNT\b", "ROW_COUNT()"),
            Rule(@"\bCHARINDEX\s*\(", "LOCATE("),
            Rule(@"\bAS\s+(bit|tinyint|smallint|int|bigint)\s*\)", "AS SIGNED)"),
            Rule(@"\bAS\s+n?(var)?char\s*\(\s*max\s*\)", "AS CHAR"),
            Rule(@"\bAS\s+n?(var)?char\s*(\(\s*\d+\s*\))", "AS CHAR$2"),
            Rule(@"\bAS\s+datetime2?\s*\)", "AS DATETIME(6))"),
            Rule(@"\bAS\s+float\s*\)", "AS DOUBLE)"),
            Rule(@"\bconvert\s*\(\s*datetime2?\s*,\s*(\x01\d+\x02)\s*,\s*121\s*\)", "CAST($1 AS DATETIME(6))"),
            Rule(@"\bOFFSET\s+(\S+)\s+ROWS\s+FETCH\s+NEXT\s+(\S+)\s+ROWS\s+ONLY\b", "LIMIT $2 OFFSET $1"),
            Rule(@"\bOFFSET\s+(\S+)\s+ROWS\b", "LIMIT 18446744073709551615 OFFSET $1"),
        };

        private static readonly Regex Literal = new Regex(@"(?:\bN)?'(?:[^']|'')*'", Options);
        private static readonly Regex Placeholder = new Regex(@"\x01(\d+)\x02");
        private static readonly Regex Top = new Regex(@"\bTOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))\s*", Options);
        private static readonly Regex Exec = new Regex(@"^\s*exec(?:ute)?\s+([\w`.]+)\s*(.*?)\s*;?\s*$", Options | RegexOptions.Singleline);
        private static readonly Regex NamedArgument = new Regex(@"^@\w+\s*=\s*");
        private static readonly Regex DmlBatch = new Regex(@"^\s*(INSERT|UPDATE|DELETE)\b", Options);
        private static readonly Regex BatchSelect = new Regex(@"\n(\s*SELECT\b)", Options);

        private static KeyValuePair<Regex, string> Rule(string pattern, string replacement)
        {
            return new KeyValuePair<Regex, string>(new Regex(pattern, Options), replacement);
        }

        /// <summary>
        /// T-SQL text (a query, EF's DML batch, or an exec of a procedure) as MariaDB SQL. parameterCount, when given,
        /// tells a procedure's number of parameters: T-SQL fills parameters left out at the end of an exec from their
        /// defaults, MariaDB has no defaults, so those are sent as NULL for the procedure to apply its default.
        /// </summary>
        public static string Translate(string sql, Func<string, int> parameterCount = null)
        {
            List<string> literals = new List<string>();
            string text = Literal.Replace(sql ?? "", m => { literals.Add(m.Value); return "\x01" + (literals.Count - 1) + "\x02"; });
            foreach (KeyValuePair<Regex, string> rule in Rules)
            {
                text = rule.Key.Replace(text, rule.Value);
            }
            text = MoveTopToLimit(text);
            Match exec = Exec.Match(text);
            if (exec.Success)
            {
                List<string> arguments = SplitArguments(exec.Groups[2].Value).Select(a => NamedArgument.Replace(a, "")).ToList();
                int count = parameterCount == null ? 0 : parameterCount(exec.Groups[1].Value.Trim('`'));
                arguments.AddRange(Enumerable.Repeat("NULL", Math.Max(0, count - arguments.Count)));
                text = Call(exec.Groups[1].Value, arguments);
            }
            else if (DmlBatch.IsMatch(text))
            {
                // EF's INSERT/UPDATE is followed on a new line by the SELECT that reads back generated values.
                text = BatchSelect.Replace(text, ";\n$1");
            }
            // MariaDB reads a backslash inside a string literal as an escape; T-SQL does not.
            return Placeholder.Replace(text, m => literals[int.Parse(m.Groups[1].Value)].Replace(@"\", @"\\"));
        }

        /// <summary>A procedure call (T-SQL name) with the arguments in the given order.</summary>
        public static string Call(string procedure, IEnumerable<string> arguments)
        {
            string name = Rules[1].Key.Replace(Rules[0].Key.Replace(procedure.Trim(), ""), "`$1`");
            return "CALL " + name + "(" + string.Join(", ", arguments) + ")";
        }

        /// <summary>Each TOP (n) becomes LIMIT n at the end of its own SELECT (before the parenthesis or ';' that closes it).</summary>
        private static string MoveTopToLimit(string text)
        {
            for (Match top = Top.Match(text); top.Success; top = Top.Match(text))
            {
                string count = top.Groups[1].Success ? top.Groups[1].Value : top.Groups[2].Value;
                text = text.Remove(top.Index, top.Length);
                int depth = 0, end = top.Index;
                for (; end < text.Length; end++)
                {
                    char c = text[end];
                    if (c == '(') depth++;
                    else if (c == ')' && depth-- == 0) break;
                    else if (c == ';' && depth == 0) break;
                }
                text = text.Insert(end, " LIMIT " + count + " ");
            }
            return text;
        }

        /// <summary>Splits exec arguments on the commas outside parentheses.</summary>
        private static IEnumerable<string> SplitArguments(string arguments)
        {
            StringBuilder current = new StringBuilder();
            int depth = 0;
            foreach (char c in arguments)
            {
                if (c == ',' && depth == 0)
                {
                    yield return current.ToString().Trim();
                    current.Clear();
                    continue;
                }
                depth += c == '(' ? 1 : c == ')' ? -1 : 0;
                current.Append(c);
            }
            if (current.ToString().Trim().Length > 0) yield return current.ToString().Trim();
        }
    }
}
