// SQL Server stand-in (TDS server for the tests): runs the T-SQL that the project sends on SQLite
// (Debian's Mono.Data.Sqlite), rewriting only what the project's SQL needs, compares text, matches LIKE
// and stores dates as SQL Server does, and writes the results as TDS tokens with the column types that
// the schema declares.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>SQL Server's default comparison of text columns: case and trailing blanks do not count.</summary>
    [SqliteFunction(Name = "SQLSERVER", FuncType = FunctionType.Collation)]
    class SqlServerCollation : SqliteFunction
    {
        public override int Compare(string a, string b)
        {
            // Orders text by ordinal code point after case folding, not by the linguistic order of
            // SQL_Latin1_General_CP1_CI_AS, so punctuation and accented letters can sort
            // differently than on SQL Server. Trailing blanks are ignored on both sides, as there.
            return string.Compare(a.TrimEnd(' '), b.TrimEnd(' '), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>SQL Server's conversion of text written to a date column (us_english: month/day/year;
    /// blank text is 1900-01-01).</summary>
    [SqliteFunction(Name = "SQLSERVER_DATETIME", Arguments = 1, FuncType = FunctionType.Scalar)]
    class SqlServerDateTime : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            DateTime d;
            string s = args[0] as string;
            if (s != null && s.Trim().Length == 0) return "1900-01-01 00:00:00.000";
            // Text that is not a date in en-US form is kept as text, where SQL Server would fail
            // the statement with a conversion error.
            if (s == null || !DateTime.TryParse(s, CultureInfo.GetCultureInfo("en-US"), DateTimeStyles.None, out d)) return args[0];
            return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>SQL Server's LIKE (x LIKE pattern calls like(pattern, x)): a number is compared as the text it
    /// converts to (float 8.0 gives '8', six digits at most), and case does not count for any letter, as
    /// under the default collation.</summary>
    [SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
    class SqlServerLike : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull) return null;
            // Only % and _ become wildcards. Regex.Escape makes [ literal, so a set such as [a-c]
            // or [^x], which SQL Server reads as one character in or outside the set, matches only
            // that bracket text itself.
            string pattern = Regex.Escape(Text(args[0])).Replace("%", ".*").Replace("_", ".");
            return Regex.IsMatch(Text(args[1]), "^" + pattern + "$", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant) ? 1L : 0L;
        }

        static string Text(object v)
        {
            return v is double ? ((double)v).ToString("G6", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }

    class Engine : IDisposable
    {
        const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        readonly SqliteConnection con;
        bool fmtOnly;
        string bulkTable;
        public int TranCount;

        static Engine()
        {
            SqliteFunction.RegisterFunction(typeof(SqlServerCollation));
            SqliteFunction.RegisterFunction(typeof(SqlServerDateTime));
            SqliteFunction.RegisterFunction(typeof(SqlServerLike));
        }

        public Engine(string file, string catalog)
        {
            // WAL: readers do not block a writer, as under read committed.
            con = new SqliteConnection("Data Source=" + file + ";Journal Mode=WAL");
            con.Open();
            Exec("PRAGMA busy_timeout = 10000");
            // The view lists only tables, each under schema dbo and this catalog. SQL Server's
            // INFORMATION_SCHEMA.TABLES also returns views, with TABLE_TYPE 'VIEW', and each
            // table's real schema.
            Exec("CREATE TEMP VIEW information_schema_tables AS SELECT '" + catalog.Replace("'", "''") + "' AS TABLE_CATALOG, "
                + "'dbo' AS TABLE_SCHEMA, name COLLATE NOCASE AS TABLE_NAME, 'BASE TABLE' AS TABLE_TYPE "
                + "FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'");
        }

        public void Dispose() { con.Dispose(); }

        /// <summary>Creates the data file and runs the schema script (batches separated by lines holding only GO).</summary>
        public static void CreateDatabase(string file, string schemaFile)
        {
            using (var e = new Engine(file, "master"))
            {
                if (schemaFile == null) return;
                e.Begin();
                foreach (string batch in Regex.Split(File.ReadAllText(schemaFile), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    foreach (string stmt in Split(batch))
                        e.Statement(stmt, null, null, false, 0xFD);
                e.Commit();
            }
        }

        /// <summary>Text written to a date or datetime column of the table is stored as the date it spells, so
        /// that it orders and compares as a date, as SQL Server converts it on the way in. Run whenever a
        /// table is created or rebuilt.</summary>
        void DateTriggers(string table)
        {
            foreach (var c in TableColumns(table))
                if (c[1].ToLowerInvariant().Contains("date"))
                    foreach (string ev in new[] { "INSERT", "UPDATE OF [" + c[0] + "]" })
                        Exec("CREATE TRIGGER [" + table + "_" + c[0] + "_" + ev.Substring(0, 6) + "] AFTER " + ev + " ON [" + table + "] "
                            + "WHEN typeof(NEW.[" + c[0] + "]) = 'text' BEGIN UPDATE [" + table + "] SET [" + c[0] + "] = "
                            + "SQLSERVER_DATETIME(NEW.[" + c[0] + "]) WHERE rowid = NEW.rowid; END");
        }

        void Exec(string sql)
        {
            using (var cmd = new SqliteCommand(sql, con)) cmd.ExecuteNonQuery();
        }

        public void Begin() { Exec("BEGIN"); TranCount = 1; }
        public void Commit() { Exec("COMMIT"); TranCount = 0; }
        public void Rollback() { Exec("ROLLBACK"); TranCount = 0; }

        /// <summary>Runs a batch (or the statement of sp_executesql when rpc) and writes its tokens.</summary>
        public void Batch(string sql, List<KeyValuePair<string, object>> ps, TokenWriter o, bool rpc)
        {
            byte done = rpc ? (byte)0xFF : (byte)0xFD;
            try
            {
                if (Regex.IsMatch(sql, @"sp_tablecollations|FMTONLY", I))
                {
                    sql = Regex.Replace(sql, @"\s*SET\s+FMTONLY\s+(ON|OFF)\s*;?", ";SET FMTONLY $1;", I);
                    sql = Regex.Replace(sql, @"\bexec\b", ";exec", I);
                }
                // Statements are told apart only by semicolons. Two T-SQL statements written one
                // after the other without a semicolon, which SQL Server accepts, therefore reach
                // SQLite as one statement.
                var stmts = Split(sql);
                for (int i = 0; i < stmts.Count; i++)
                    Statement(stmts[i], ps, o, rpc || i < stmts.Count - 1, done);
                if (rpc)
                {
                    o.ReturnStatus(0);
                    o.Done(0xFE, 0, 0, 0);
                }
                else if (stmts.Count == 0) o.Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                var m = ErrorOf(e);
                o.Error(m.Key, m.Value, 1);
                o.Done(rpc ? (byte)0xFE : (byte)0xFD, TokenWriter.DoneError, 0, 0);
            }
        }

        /// <summary>Splits at semicolons outside quotes and brackets.</summary>
        static List<string> Split(string sql)
        {
            var list = new List<string>();
            int start = 0;
            char quote = '\0';
            for (int i = 0; i <= sql.Length; i++)
            {
                char c = i < sql.Length ? sql[i] : ';';
                if (quote != '\0') { if (c == quote) quote = '\0'; continue; }
                if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') quote = '\n';   // comment to end of line
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '[') quote = ']';
                else if (c == ';')
                {
                    string s = sql.Substring(start, Math.Min(i, sql.Length) - start).Trim();
                    if (s.Length > 0) list.Add(s);
                    start = i + 1;
                }
            }
            if (quote != '\0' && sql.Substring(start).Trim().Length > 0) list.Add(sql.Substring(start).Trim());   // ends inside a comment
            return list;
        }

        static string Unquote(string name)
        {
            // The last part of a (possibly qualified) name: "[db].[dbo].[t]", "..[t]", "dbo.t" give "t".
            return Regex.Match(name.Trim(), @"(\[[^\]]+\]|""[^""]+""|[^.\[\]""]+)$").Value.Trim('[', ']', '"');
        }

        void Statement(string stmt, List<KeyValuePair<string, object>> ps, TokenWriter o, bool more, byte done)
        {
            ushort status = more ? TokenWriter.DoneMore : (ushort)0;
            Match m;
            // Of the SET options only FMTONLY has an effect. Any other, such as SET NOCOUNT ON, is
            // accepted and ignored, so done tokens still carry row counts where SQL Server would
            // leave them out.
            if ((m = Regex.Match(stmt, @"^SET\s+FMTONLY\s+(ON|OFF)$", I)).Success)
                fmtOnly = m.Groups[1].Value.ToUpperInvariant() == "ON";
            else if (Regex.IsMatch(stmt, @"^SET\s", I)) { }
            else if (Regex.IsMatch(stmt, @"^select\s+@@trancount$", I))
            {
                var cols = new List<Column> { new Column("", ColType.Int) };
                o.ColMetadata(cols);
                o.Row(cols, new object[] { TranCount });
                status |= TokenWriter.DoneCount;
                o.Done(done, status, TokenWriter.CmdSelect, 1);
                return;
            }
            else if ((m = Regex.Match(stmt, @"^exec(ute)?\s+.*sp_tablecollations\w*\s+N?'(?<t>[^']+)'$", I)).Success)
            {
                Collations(Unquote(m.Groups["t"].Value.Replace("''", "'")), o);
                o.Done(done, (ushort)(status | TokenWriter.DoneCount), TokenWriter.CmdSelect, 0);
                return;
            }
            else if (Regex.IsMatch(stmt, @"^exec(ute)?\s+sys\.sp_columns_managed\s+@Catalog\s*,\s*@Owner\s*,\s*@Table\s*,\s*@Column\b", I))
            {
                // SqlConnection.GetSchema("Columns", restrictions): one row per column of the table.
                Run("SELECT @Catalog AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, @Table AS TABLE_NAME, name AS COLUMN_NAME, cid + 1 AS ORDINAL_POSITION, "
                    + "dflt_value AS COLUMN_DEFAULT, CASE WHEN \"notnull\" THEN 'NO' ELSE 'YES' END AS IS_NULLABLE, type AS DATA_TYPE "
                    + "FROM pragma_table_info(@Table) WHERE @Column IS NULL OR name = @Column COLLATE NOCASE", ps, o, status, done);
                return;
            }
            else if ((m = Regex.Match(stmt, @"^insert\s+bulk\s+(?<t>(\[[^\]]+\]|[^\s(\[]+)(\.(\[[^\]]+\]|[^\s(\[]+))?)", I)).Success)
                bulkTable = Unquote(m.Groups["t"].Value);
            else if ((m = Regex.Match(stmt, @"^IF\s+NOT\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+sys\.objects\s+WHERE\s+object_id\s*=\s*OBJECT_ID\s*\(\s*N?'(?<t>[^']+)'\s*\).*?\)\s*(BEGIN\b(?<b>.*)\bEND|(?<b>[a-z].*))$", I)).Success)
            {
                if (!TableExists(Unquote(m.Groups["t"].Value)))
                    foreach (string inner in Split(m.Groups["b"].Value))
                        Statement(inner, ps, o, more, done);
                else if (o != null) o.Done(done, status, 0, 0);
                return;
            }
            else if ((m = Regex.Match(stmt, @"^BEGIN\s+(?!TRAN)(?<b>.*)\bEND$", I)).Success)
            {
                foreach (string inner in Split(m.Groups["b"].Value))
                    Statement(inner, ps, o, more, done);
                return;
            }
            else if ((m = Regex.Match(stmt, @"^ALTER\s+TABLE\s+(?<t>\S+)\s+ALTER\s+COLUMN\s+(?<c>\S+)\s+(?<d>.+?)$", I)).Success)
                AlterColumn(Unquote(m.Groups["t"].Value), Unquote(m.Groups["c"].Value), m.Groups["d"].Value);
            else
            {
                Run(Translate(stmt), ps, o, status, done);
                if ((m = Regex.Match(stmt, @"^CREATE\s+TABLE\s+(?<t>[^(]+?)\s*\(", I)).Success)
                    DateTriggers(Unquote(m.Groups["t"].Value));
                return;
            }
            if (o != null) o.Done(done, status, 0, 0);
        }

        // SQLite has no ALTER COLUMN: the table is built again with the column's new declared type.
        void AlterColumn(string table, string column, string type)
        {
            string create;
            using (var cmd = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", con))
            {
                cmd.Parameters.AddWithValue("@n", table);
                create = cmd.ExecuteScalar() as string;
            }
            if (create == null) throw new Exception("no such table: " + table);
            var col = new Regex(@"(?<=[(,]\s*)(\[" + Regex.Escape(column) + @"\]|""" + Regex.Escape(column) + @"""|" + Regex.Escape(column) + @")\s+\w+(\s*\([\d\s,]*\))?", I);
            if (!col.IsMatch(create)) throw new Exception("no such column: " + column);
            Exec("ALTER TABLE [" + table + "] RENAME TO [" + table + "__altered]");
            Exec(col.Replace(create, "$1 " + type, 1));
            Exec("INSERT INTO [" + table + "] SELECT * FROM [" + table + "__altered]");
            Exec("DROP TABLE [" + table + "__altered]");
            DateTriggers(table);
        }

        bool TableExists(string name)
        {
            using (var cmd = new SqliteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @n COLLATE NOCASE", con))
            {
                cmd.Parameters.AddWithValue("@n", name);
                return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>PRAGMA table_info rows: name, declared type, pk.</summary>
        List<string[]> TableColumns(string table)
        {
            var list = new List<string[]>();
            using (var cmd = new SqliteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", con))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                    list.Add(new[] { r.GetString(1), r.IsDBNull(2) ? "" : r.GetString(2), Convert.ToString(r.GetValue(5)) });
            return list;
        }

        // What SqlBulkCopy asks for: one row per column with its collation (string columns only).
        void Collations(string table, TokenWriter o)
        {
            var cols = new List<Column> { new Column("colid", ColType.Int), new Column("name", ColType.NVarChar),
                new Column("tds_collation_100", ColType.VarBinary), new Column("collation_name", ColType.NVarChar) };
            o.ColMetadata(cols);
            int id = 0;
            foreach (var c in TableColumns(table))
            {
                bool text = TypeOf(c[1]).Type == ColType.NVarChar;
                o.Row(cols, new object[] { ++id, c[0], text ? TokenWriter.Collation : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null });
            }
        }

        /// <summary>T-SQL to SQLite, only as far as the project's SQL needs.</summary>
        string Translate(string sql)
        {
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\[dbo\]\.|\bdbo\.", "", I);
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", I);
            // The seed and increment are dropped: IDENTITY(100, 5) numbers rows 1, 2, 3 here, as
            // SQLite's AUTOINCREMENT does, instead of 100, 105, 110 as on SQL Server.
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?(\s+PRIMARY\s+KEY)?", "INTEGER PRIMARY KEY AUTOINCREMENT", I);
            sql = Regex.Replace(sql, @"\bINFORMATION_SCHEMA\.TABLES\b", "information_schema_tables", I);
            sql = Regex.Replace(sql, @"(?<![\w.])(\d+)(?=(and|or)\b)", "$1 ", I);
            if (Regex.IsMatch(sql, @"^(CREATE|ALTER)\s+TABLE", I))
                sql = Regex.Replace(sql, @"(?<=[\w\]""]\s+)(n?varchar|n?char|n?text)\b(\s*\(\s*\d+\s*\))?", "$0 COLLATE SQLSERVER", I);
            return sql;
        }

        void Run(string sql, List<KeyValuePair<string, object>> ps, TokenWriter o, ushort status, byte done)
        {
            using (var cmd = new SqliteCommand(sql, con))
            {
                if (ps != null)
                    foreach (var p in ps)
                        cmd.Parameters.AddWithValue(p.Key.StartsWith("@") ? p.Key : "@" + p.Key, ToSqlite(p.Value));
                using (var r = cmd.ExecuteReader())
                {
                    if (r.FieldCount == 0)
                    {
                        Match verb = Regex.Match(sql, @"^\s*(INSERT|UPDATE|DELETE)", I);
                        if (o == null) return;
                        if (!verb.Success) { o.Done(done, status, 0, 0); return; }
                        ushort cmdType = verb.Value.Trim().ToUpperInvariant() == "INSERT" ? TokenWriter.CmdInsert
                            : verb.Value.Trim().ToUpperInvariant() == "UPDATE" ? TokenWriter.CmdUpdate : TokenWriter.CmdDelete;
                        o.Done(done, (ushort)(status | TokenWriter.DoneCount), cmdType, Math.Max(0, r.RecordsAffected));
                        return;
                    }
                    if (o == null) return;
                    var cols = new List<Column>();
                    for (int i = 0; i < r.FieldCount; i++)
                    {
                        Column c = TypeOf(r.GetDataTypeName(i));
                        c.Name = r.GetName(i);
                        c.Identity = r.GetDataTypeName(i) == "INTEGER";   // only the IDENTITY rewrite declares INTEGER
                        cols.Add(c);
                    }
                    var rows = new List<object[]>();
                    while (!fmtOnly && r.Read())
                    {
                        var row = new object[cols.Count];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = r.IsDBNull(i) ? null : Value(r, i);
                        rows.Add(row);
                    }
                    for (int i = 0; i < cols.Count; i++)
                    {
                        if (r.GetDataTypeName(i) == "") cols[i].Type = Infer(rows, i);
                        foreach (var row in rows) row[i] = Coerce(row[i], cols[i].Type);
                    }
                    o.ColMetadata(cols);
                    foreach (var row in rows) o.Row(cols, row);
                    o.Done(done, (ushort)(status | TokenWriter.DoneCount), TokenWriter.CmdSelect, rows.Count);
                }
            }
        }

        static object Value(SqliteDataReader r, int i)
        {
            try { return r.GetValue(i); }
            catch (FormatException) { return r.GetString(i); }
        }

        /// <summary>The TDS type for a declared SQL type.</summary>
        static Column TypeOf(string decl)
        {
            string d = decl.ToLowerInvariant();
            var c = new Column(null, ColType.NVarChar);
            if (d.Contains("bigint")) c.Type = ColType.BigInt;
            else if (d.Contains("int")) c.Type = ColType.Int;
            else if (d.StartsWith("real")) c.Type = ColType.Real;
            else if (d.Contains("float") || d.Contains("double")) c.Type = ColType.Float;
            else if (d.StartsWith("datetime") || d.StartsWith("smalldatetime")) c.Type = ColType.DateTime;
            else if (d.StartsWith("date")) c.Type = ColType.Date;
            else if (d.StartsWith("bit") || d.StartsWith("bool")) c.Type = ColType.Bit;
            else if (d.Contains("binary") || d.StartsWith("image") || d.StartsWith("blob")) c.Type = ColType.VarBinary;
            else if (d.StartsWith("decimal") || d.StartsWith("numeric") || d.Contains("money"))
            {
                c.Type = ColType.Decimal;
                Match m = Regex.Match(d, @"\(\s*(\d+)\s*(,\s*(\d+)\s*)?\)");
                c.Precision = (byte)(m.Success ? int.Parse(m.Groups[1].Value) : d.Contains("money") ? 19 : 18);
                c.Scale = (byte)(m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : d.Contains("money") ? 4 : 0);
            }
            return c;
        }

        /// <summary>The type of an expression column, from its values.</summary>
        static ColType Infer(List<object[]> rows, int i)
        {
            foreach (var row in rows)
            {
                object v = row[i];
                if (v == null) continue;
                if (v is long) return rows.TrueForAll(x => x[i] == null || (x[i] is long && (long)x[i] >= int.MinValue && (long)x[i] <= int.MaxValue)) ? ColType.Int : ColType.BigInt;
                if (v is int || v is short || v is byte) return ColType.Int;
                if (v is double || v is float) return ColType.Float;
                if (v is decimal) return ColType.Float;
                if (v is DateTime) return ColType.DateTime;
                if (v is bool) return ColType.Bit;
                if (v is byte[]) return ColType.VarBinary;
                return ColType.NVarChar;
            }
            // A computed column with no non-null value is declared int, whatever type SQL Server
            // would give the expression. This covers an empty result and any result read under
            // FMTONLY.
            return ColType.Int;
        }

        static object Coerce(object v, ColType t)
        {
            if (v == null) return null;
            var inv = CultureInfo.InvariantCulture;
            switch (t)
            {
                case ColType.Int: return Convert.ToInt32(v, inv);
                case ColType.BigInt: return Convert.ToInt64(v, inv);
                case ColType.Real: return Convert.ToSingle(v, inv);
                case ColType.Float: return Convert.ToDouble(v, inv);
                case ColType.Bit: return v is string ? ((string)v == "1" || string.Equals((string)v, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToBoolean(v, inv);
                case ColType.Decimal: return Convert.ToDecimal(v, inv);
                case ColType.DateTime:
                case ColType.Date:
                    if (v is DateTime) return v;
                    DateTime d;
                    if (DateTime.TryParse(Convert.ToString(v, inv), inv, DateTimeStyles.None, out d)) return d;
                    return DateTime.Parse(Convert.ToString(v, inv), CultureInfo.CurrentCulture);
                case ColType.VarBinary: return v as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Convert.ToString(v, inv));
                default:
                    if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
                    if (v is byte[]) return System.Text.Encoding.UTF8.GetString((byte[])v);
                    return Convert.ToString(v, inv);
            }
        }

        static object ToSqlite(object v)
        {
            if (v == null) return DBNull.Value;
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is decimal || v is float) return Convert.ToDouble(v);
            return v;
        }

        /// <summary>Rows sent by a bulk load, into the table named by the preceding INSERT BULK.</summary>
        public long BulkInsert(List<string> names, List<object[]> rows)
        {
            var cols = new List<string>();
            var vals = new List<string>();
            for (int i = 0; i < names.Count; i++) { cols.Add("[" + names[i] + "]"); vals.Add("@p" + i); }
            string sql = "INSERT INTO [" + bulkTable + "] (" + string.Join(", ", cols) + ") VALUES (" + string.Join(", ", vals) + ")";
            foreach (var row in rows)
                using (var cmd = new SqliteCommand(sql, con))
                {
                    for (int i = 0; i < row.Length; i++) cmd.Parameters.AddWithValue("@p" + i, ToSqlite(row[i]));
                    cmd.ExecuteNonQuery();
                }
            return rows.Count;
        }

        /// <summary>SQL Server's number and wording for the errors the project can meet.</summary>
        static KeyValuePair<int, string> ErrorOf(Exception e)
        {
            string m = e.Message;
            if (m.StartsWith("SQLite error")) m = m.Substring(m.IndexOf('\n') + 1);
            Match x;
            if ((x = Regex.Match(m, @"no such table: (\S+)")).Success)
                return new KeyValuePair<int, string>(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"no such column: (\S+)|has no column named (\S+)")).Success)
                return new KeyValuePair<int, string>(207, "Invalid column name '" + x.Groups[1].Value + x.Groups[2].Value + "'.");
            if ((x = Regex.Match(m, "near \"(.*?)\": syntax error")).Success)
                return new KeyValuePair<int, string>(102, "Incorrect syntax near '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, @"table (\S+) already exists")).Success)
                return new KeyValuePair<int, string>(2714, "There is already an object named '" + x.Groups[1].Value + "' in the database.");
            if ((x = Regex.Match(m, @"duplicate column name: (\S+)")).Success)
                return new KeyValuePair<int, string>(2705, "Column names in each table must be unique. Column name '" + x.Groups[1].Value + "' is specified more than once.");
            // The number is SQL Server's 137, but the text lacks the variable name that SQL
            // Server's message carries.
            if (m.Contains("Insufficient parameters"))
                return new KeyValuePair<int, string>(137, "Must declare the scalar variable.");
            // Any other SQLite failure is reported as error 50000 with SQLite's own wording, not
            // with SQL Server's number and message for it.
            return new KeyValuePair<int, string>(50000, m);
        }
    }
}
