// Part of the Enterprise Library stand-in: turns the SQL Server forms that the project's SQL uses
// into MariaDB's, so that the project's SQL stays as written.
using System;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    /// <summary>
    /// SQL Server to MariaDB rewriting of SQL text.
    /// </summary>
    internal static class SqlDialect
    {
        private const string Literal = @"'(?:[^']|'')*'";
        private const string Operand = Literal + @"|@?\w+(?:\s*\((?:[^()]|\([^()]*\))*\))?";
        private static readonly Regex objTop = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);
        private static readonly Regex objLiteral = new Regex("(" + Literal + ")");
        private static readonly Regex objContains = new Regex(@"\bCONTAINS\s*\(\s*(\w+)\s*,\s*(" + Literal + @")\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex objContainsTerm = new Regex("\"([^\"]*)\"|\\b(and|or)\\b", RegexOptions.IgnoreCase);
        private static readonly Regex objConcat = new Regex(@"(" + Operand + @")\s*\+\s*(" + Operand + ")|" + Literal, RegexOptions.IgnoreCase);

        /// <summary>The MariaDB form of a SQL Server statement.</summary>
        public static string Translate(string sql)
        {
            if (sql == null)
                return null;
            Match objMatch = objTop.Match(sql);
            if (objMatch.Success)
                sql = "SELECT " + sql.Substring(objMatch.Length) + " LIMIT " + objMatch.Groups[1].Value;

            // full-text CONTAINS(column, '"w1" and "w2"'): every (or any) word occurs in the stored data, in any case
            sql = objContains.Replace(sql, delegate(Match m)
            {
                string column = m.Groups[1].Value, condition = "";
                string terms = m.Groups[2].Value.Substring(1, m.Groups[2].Value.Length - 2).Replace("''", "'");
                foreach (Match term in objContainsTerm.Matches(terms))
                {
                    condition += term.Groups[1].Success
                        ? "INSTR(CONVERT(" + column + " USING utf8mb4), '" + term.Groups[1].Value.Replace("'", "''") + "') > 0"
                        : " " + term.Groups[2].Value.ToUpperInvariant() + " ";
                }
                return "(" + condition + ")";
            });

            // function names, outside string literals
            string[] parts = objLiteral.Split(sql);
            for (int i = 0; i < parts.Length; i += 2)
            {
                parts[i] = Regex.Replace(parts[i], @"\bISNULL\s*\(", "IFNULL(", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], @"\bSTUFF\s*\(", "INSERT(", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], @"\bLEN\s*\(", "CHAR_LENGTH(", RegexOptions.IgnoreCase);
                parts[i] = Regex.Replace(parts[i], @"\bREPLICATE\s*\(", "REPEAT(", RegexOptions.IgnoreCase);
            }
            sql = string.Concat(parts);

            // string + : a sum with a string literal or a REPEAT(...) on either side is a concatenation; a literal
            // that is no operand is matched whole, so that a + inside it stays as written
            return objConcat.Replace(sql, delegate(Match m)
            {
                if (!m.Groups[1].Success)
                    return m.Value;
                string left = m.Groups[1].Value, right = m.Groups[2].Value;
                return IsString(left) || IsString(right) ? "CONCAT(" + left + ", " + right + ")" : m.Value;
            });
        }

        /// <summary>SQL Server's Int32 for an integer result that MariaDB gives as Int64.</summary>
        public static object ToInt32(object value)
        {
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
                return (int)(long)value;
            return value;
        }

        private static bool IsString(string operand)
        {
            return operand.StartsWith("'") || operand.StartsWith("REPEAT(", StringComparison.OrdinalIgnoreCase);
        }
    }
}
