using System.Data;
using System.Net.Sockets;
using MySqlConnector;

namespace SqlServerStub;

/// <summary>One client connection, with its own MariaDB connection.</summary>
sealed class Session {
    static long lastDescriptor;

    readonly TcpClient client;
    readonly MySqlConnectionStringBuilder settings;
    NetworkStream stream;
    MySqlConnection db;
    int packetSize = 4096;
    long descriptor;    // of the open transaction, 0 when none

    public Session(TcpClient client, MySqlConnectionStringBuilder settings) {
        this.client = client;
        this.settings = new MySqlConnectionStringBuilder(settings.ConnectionString);
    }

    public async Task RunAsync() {
        try {
            using (client) {
                stream = client.GetStream();
                while (true) {
                    var (type, status, data) = await ReadMessageAsync();
                    if (data == null) break;
                    if ((status & 0x08) != 0) await ResetAsync();   // a pooled connection reopened
                    var w = new TdsWriter();
                    switch (type) {
                        case 0x12: w.Write(PreLogin()); break;
                        case 0x10: await LoginAsync(data, w); break;
                        case 0x01: await BatchAsync(data, w); break;
                        case 0x03: await RpcAsync(data, w); break;
                        case 0x0E: await TransactionAsync(data, w); break;
                        case 0x06: w.Done(0xFD, 0x20, 0, 0); break;   // attention: acknowledged
                        default: throw new InvalidDataException($"packet type 0x{type:X2}");
                    }
                    await SendAsync(w.ToArray());
                }
            }
        } catch (Exception e) when (e is not IOException && e is not SocketException) {
            Console.WriteLine($"connection dropped: {e.Message}");
        } finally {
            if (db != null) {
                try { if (descriptor != 0) await ExecAsync("ROLLBACK"); } catch { }
                await db.DisposeAsync();
            }
        }
    }

    async Task<(byte Type, byte Status, byte[] Data)> ReadMessageAsync() {
        var body = new MemoryStream();
        var header = new byte[8];
        byte type = 0, status = 0;
        for (bool first = true; ; first = false) {
            try { await stream.ReadExactlyAsync(header); } catch (EndOfStreamException) { return (0, 0, null); }
            var part = new byte[(header[2] << 8 | header[3]) - 8];
            await stream.ReadExactlyAsync(part);
            body.Write(part);
            if (first) { type = header[0]; status = header[1]; }
            if ((header[1] & 0x01) != 0) return (type, status, body.ToArray());
        }
    }

    /// <summary>Splits a response into packets of the size agreed at login.</summary>
    async Task SendAsync(byte[] message) {
        var output = new MemoryStream();
        int max = packetSize - 8, id = 1;
        for (int off = 0; ; off += max, id++) {
            int n = Math.Min(max, message.Length - off);
            bool last = off + n >= message.Length;
            output.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((n + 8) >> 8), (byte)(n + 8), 0, 0, (byte)id, 0 });
            output.Write(message, off, n);
            if (last) break;
        }
        await stream.WriteAsync(output.ToArray());
    }

    /// <summary>VERSION, ENCRYPTION = 2 (not supported, so no TLS), INSTOPT, MARS off.</summary>
    static byte[] PreLogin() {
        byte[][] values = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
        byte[] tokens = { 0, 1, 2, 4 };
        var w = new MemoryStream();
        int offset = tokens.Length * 5 + 1;
        for (int i = 0; i < tokens.Length; i++) {
            w.Write(new byte[] { tokens[i], (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length });
            offset += values[i].Length;
        }
        w.WriteByte(0xFF);
        foreach (byte[] v in values) w.Write(v);
        return w.ToArray();
    }

    async Task LoginAsync(byte[] d, TdsWriter w) {
        int size = BitConverter.ToInt32(d, 8);
        string database = System.Text.Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, 68), BitConverter.ToUInt16(d, 70) * 2);
        if (database.Length > 0) settings.Database = database;
        try {
            await OpenAsync();
        } catch (Exception e) {
            w.Error(4060, "Cannot open database \"" + settings.Database + "\": " + e.Message);
            w.Done(0xFD, 0x02, 0, 0);
            return;
        }
        w.EnvString(1, settings.Database, "master");
        w.EnvBytes(7, TdsWriter.Collation, Array.Empty<byte>());   // the client needs it for string parameters
        w.EnvString(2, "us_english", "");
        w.LoginAck();
        packetSize = size >= 512 && size <= 32767 ? size : 4096;
        w.EnvString(4, packetSize.ToString(), "4096");
        w.Done(0xFD, 0, 0, 0);
    }

    async Task OpenAsync() {
        if (db != null) await db.DisposeAsync();
        db = new MySqlConnection(settings.ConnectionString);
        descriptor = 0;
        await db.OpenAsync();
    }

    /// <summary>Drops the session state: an open transaction is rolled back, user variables cleared.</summary>
    async Task ResetAsync() {
        descriptor = 0;
        if (db?.State == ConnectionState.Open) await db.ResetConnectionAsync();
    }

    async Task ExecAsync(string sql) {
        using var cmd = new MySqlCommand(sql, db);
        await cmd.ExecuteNonQueryAsync();
    }

    async Task EnsureOpenAsync() {
        if (db == null || db.State != ConnectionState.Open) await OpenAsync();
    }

    async Task TransactionAsync(byte[] d, TdsWriter w) {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        int request = r.U16();
        byte[] old = BitConverter.GetBytes(descriptor);
        try {
            await EnsureOpenAsync();
            switch (request) {
                case 5:   // begin, with isolation level
                    // In this stub, level 5 starts REPEATABLE READ, unlike SQL Server, where level
                    // 5 is snapshot isolation.
                    string[] levels = { "", "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "REPEATABLE READ" };
                    byte level = r.U8();
                    if (level > 0 && level < levels.Length) await ExecAsync("SET TRANSACTION ISOLATION LEVEL " + levels[level]);
                    await ExecAsync("START TRANSACTION");
                    descriptor = Interlocked.Increment(ref lastDescriptor);
                    w.EnvBytes(8, BitConverter.GetBytes(descriptor), Array.Empty<byte>());
                    break;
                case 7:
                    await ExecAsync("COMMIT");
                    descriptor = 0;
                    w.EnvBytes(9, Array.Empty<byte>(), old);
                    break;
                case 8:
                    await ExecAsync("ROLLBACK");
                    descriptor = 0;
                    w.EnvBytes(10, Array.Empty<byte>(), old);
                    break;
                // Other requests, such as save points, come back as an error in this stub, unlike
                // SQL Server, which supports them.
                default: throw new NotSupportedException($"transaction request {request}");
            }
            w.Done(0xFD, 0, 0, 0);
        } catch (Exception e) {
            Fail(w, e, "transaction request " + request);
            w.Done(0xFD, 0x02, 0, 0);
        }
    }

    async Task BatchAsync(byte[] d, TdsWriter w) {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        string sql = r.Rest();
        try {
            await EnsureOpenAsync();
            await RunAsync(new MySqlCommand(sql, db), w, 0xFD);
            w.Done(0xFD, 0, 0, 0);
        } catch (Exception e) {
            Fail(w, e, sql);
            w.Done(0xFD, 0x02, 0, 0);
        }
    }

    async Task RpcAsync(byte[] d, TdsWriter w) {
        var r = new TdsReader(d);
        r.SkipAllHeaders();
        int nameLength = r.U16();
        string name = nameLength == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nameLength);
        r.U16();   // option flags
        var args = new List<(string Name, byte Status, object Value)>();
        try {
            while (r.More) args.Add(r.Param());
            await EnsureOpenAsync();
            string proc = name.Split('.')[^1].Trim('[', ']');
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
                await ExecuteSqlAsync((string)args[0].Value, args.Skip(2), w);
            else if (proc.Equals("sp_procedure_params_100_managed", StringComparison.OrdinalIgnoreCase))
                await ProcedureParamsAsync((string)args.First(a => a.Name.Equals("@procedure_name", StringComparison.OrdinalIgnoreCase)).Value, w);
            else
                await CallAsync(proc, args, w);
            // In this stub, the return status is always 0 and output parameter values are never
            // sent back, unlike SQL Server, which returns the procedure's status and its output
            // values.
            w.ReturnStatus(0);
            w.Done(0xFE, 0, 0xE0, 0);
        } catch (Exception e) {
            Fail(w, e, name);
            w.Done(0xFE, 0x02, 0xE0, 0);
        }
    }

    static void Fail(TdsWriter w, Exception e, string what) {
        Console.WriteLine($"error in {(what.Length > 200 ? what[..200] : what)}: {e.Message}");
        w.Error(e is MySqlException m && m.Number > 0 ? m.Number : 50000, e.Message);
    }

    /// <summary>The procedure's parameters in declared order; no rows when it does not exist, one row with a NULL name when it has none.</summary>
    async Task<List<object[]>> DeclaredParamsAsync(string proc) {
        using var cmd = new MySqlCommand(
            "SELECT p.PARAMETER_NAME, p.PARAMETER_MODE, p.DATA_TYPE, p.DTD_IDENTIFIER, p.CHARACTER_MAXIMUM_LENGTH, p.NUMERIC_PRECISION, p.NUMERIC_SCALE " +
            "FROM information_schema.ROUTINES r LEFT JOIN information_schema.PARAMETERS p " +
            "ON p.SPECIFIC_SCHEMA = r.ROUTINE_SCHEMA AND p.SPECIFIC_NAME = r.ROUTINE_NAME AND p.ROUTINE_TYPE = r.ROUTINE_TYPE AND p.ORDINAL_POSITION > 0 " +
            "WHERE r.ROUTINE_SCHEMA = DATABASE() AND r.ROUTINE_NAME = @proc AND r.ROUTINE_TYPE = 'PROCEDURE' ORDER BY p.ORDINAL_POSITION", db);
        cmd.Parameters.AddWithValue("@proc", proc);
        var rows = new List<object[]>();
        using var rd = await cmd.ExecuteReaderAsync();
        while (await rd.ReadAsync()) {
            var row = new object[rd.FieldCount];
            rd.GetValues(row);
            rows.Add(row);
        }
        return rows;
    }

    /// <summary>CALL with the values in declared order, matched by name without its leading '@'s; missing or default means NULL.</summary>
    async Task CallAsync(string proc, List<(string Name, byte Status, object Value)> args, TdsWriter w) {
        var cmd = new MySqlCommand { Connection = db };
        var names = new List<string>();
        foreach (object[] p in await DeclaredParamsAsync(proc)) {
            if (p[0] is not string declared) continue;
            var arg = args.FirstOrDefault(a => a.Name.TrimStart('@').Equals(declared, StringComparison.OrdinalIgnoreCase));
            object value = arg.Name == null || (arg.Status & 0x02) != 0 ? null : arg.Value;
            names.Add("@p" + names.Count);
            cmd.Parameters.AddWithValue(names[^1], value ?? DBNull.Value);
        }
        cmd.CommandText = $"CALL `{proc.Replace("`", "``")}`({string.Join(", ", names)})";
        await RunAsync(cmd, w, 0xFF);
    }

    /// <summary>SQL text whose @name parameters become MariaDB user variables.</summary>
    async Task ExecuteSqlAsync(string sql, IEnumerable<(string Name, byte Status, object Value)> args, TdsWriter w) {
        using var set = new MySqlCommand { Connection = db };
        var assignments = new List<string>();
        foreach (var a in args) {
            string p = "@__v" + assignments.Count;
            // In this stub, the parameters become session user variables, which stay set for later
            // batches on the connection. In SQL Server, sp_executesql parameters exist only within
            // the call.
            assignments.Add($"@`{a.Name.TrimStart('@').Replace("`", "``")}` = {p}");
            set.Parameters.AddWithValue(p, (a.Status & 0x02) != 0 ? DBNull.Value : a.Value ?? DBNull.Value);
        }
        if (assignments.Count > 0) {
            set.CommandText = "SET " + string.Join(", ", assignments);
            await set.ExecuteNonQueryAsync();
        }
        await RunAsync(new MySqlCommand(sql, db), w, 0xFF);
    }

    /// <summary>Every result set in order, each closed by a DONE with its row count, then the affected rows.</summary>
    static async Task RunAsync(MySqlCommand cmd, TdsWriter w, byte done) {
        using (cmd) {
            using var rd = await cmd.ExecuteReaderAsync();
            do {
                if (rd.FieldCount == 0) continue;
                var rs = new ResultSet();
                foreach (MySqlDbColumn c in rd.GetColumnSchema().Cast<MySqlDbColumn>()) rs.Columns.Add(Map(c));
                while (await rd.ReadAsync()) {
                    var row = new object[rs.Columns.Count];
                    for (int i = 0; i < row.Length; i++) row[i] = rs.Columns[i].Convert(rd.GetValue(i));
                    rs.Rows.Add(row);
                }
                for (int i = 0; i < rs.Columns.Count; i++)
                    rs.Columns[i].Max = rs.Rows.Any(row => row[i] is string s && s.Length > 4000);
                w.Result(rs);
                w.Done(done, 0x11, 0xC1, rs.Rows.Count);
            } while (await rd.NextResultAsync());
            await rd.CloseAsync();
            if (rd.RecordsAffected >= 0) w.Done(done, 0x11, 0xC5, rd.RecordsAffected);
        }
    }

    static Column Map(MySqlDbColumn c) {
        var col = new Column(c.ColumnName, Kind.NVarChar);
        switch (c.ProviderType) {
            case MySqlDbType.Byte: case MySqlDbType.UByte: case MySqlDbType.Int16: case MySqlDbType.UInt16:
            case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.Year:
                col.Kind = Kind.Int; break;
            case MySqlDbType.UInt32: case MySqlDbType.Int64: case MySqlDbType.UInt64:
                col.Kind = Kind.BigInt; break;
            case MySqlDbType.Bool: case MySqlDbType.Bit:
                col.Kind = Kind.Bit; break;
            case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
                col.Kind = Kind.Decimal;
                col.Precision = (byte)Math.Clamp(c.NumericPrecision ?? 38, 1, 38);
                col.Scale = (byte)Math.Min(c.NumericScale ?? 0, Math.Min(28, (int)col.Precision));
                break;
            case MySqlDbType.Double: case MySqlDbType.Float:
                col.Kind = Kind.Float; break;
            case MySqlDbType.DateTime: case MySqlDbType.Date: case MySqlDbType.Timestamp: case MySqlDbType.Newdate:
                col.Kind = Kind.DateTime; break;
        }
        return col;
    }

    /// <summary>What SqlCommandBuilder.DeriveParameters reads: the return value, then each parameter as SqlDbType.</summary>
    async Task ProcedureParamsAsync(string proc, TdsWriter w) {
        var rs = new ResultSet();
        foreach (var (name, kind) in new[] {
            ("PARAMETER_NAME", Kind.NVarChar), ("PARAMETER_TYPE", Kind.SmallInt), ("MANAGED_DATA_TYPE", Kind.SmallInt),
            ("CHARACTER_MAXIMUM_LENGTH", Kind.Int), ("NUMERIC_PRECISION", Kind.SmallInt), ("NUMERIC_SCALE", Kind.SmallInt),
            ("TYPE_CATALOG_NAME", Kind.NVarChar), ("TYPE_SCHEMA_NAME", Kind.NVarChar), ("TYPE_NAME", Kind.NVarChar),
            ("XML_CATALOGNAME", Kind.NVarChar), ("XML_SCHEMANAME", Kind.NVarChar), ("XML_SCHEMACOLLECTIONNAME", Kind.NVarChar),
            ("SS_DATETIME_PRECISION", Kind.Int) })
            rs.Columns.Add(new Column(name, kind));
        var declared = await DeclaredParamsAsync(proc.Split('.')[^1].Trim('[', ']'));
        if (declared.Count > 0)
            rs.Rows.Add(new object[] { "@RETURN_VALUE", (short)4, (short)8, null, (short)10, (short)0, null, null, "int", null, null, null, null });
        foreach (object[] p in declared) {
            if (p[0] is not string name) continue;
            string type = ((string)p[2]).ToLowerInvariant();
            short managed = type switch {
                "int" or "smallint" or "mediumint" or "year" => 8,
                "bigint" => 0,
                "decimal" => 5,
                "double" or "float" => 6,
                "datetime" or "date" or "timestamp" => 4,
                "bit" => 2,
                "tinyint" => ((string)p[3]).StartsWith("tinyint(1)", StringComparison.OrdinalIgnoreCase) ? (short)2 : (short)8,
                _ => 12,
            };
            short direction = (p[1] as string) switch { "OUT" => 3, "INOUT" => 2, _ => 1 };
            object length = null;
            if (managed == 12) length = p[4] is DBNull || Convert.ToInt64(p[4]) > 4000 ? 0 : Convert.ToInt32(p[4]);   // 0: nvarchar(max)
            object precision = managed == 5 ? Convert.ToInt16(p[5]) : null, scale = managed == 5 ? Convert.ToInt16(p[6]) : null;
            rs.Rows.Add(new object[] { "@" + name, direction, managed, length, precision, scale, null, null, type, null, null, null, null });
        }
        w.Result(rs);
        w.Done(0xFF, 0x11, 0xC1, rs.Rows.Count);
    }
}
