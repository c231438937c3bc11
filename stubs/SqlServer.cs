// Stand-in for SQL Server: speaks the part of TDS 7.4 that Mono's System.Data.SqlClient uses (no encryption),
// and runs the project's T-SQL on SQLite, adapting only the T-SQL forms that the project's SQL uses.
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

static class SqlServer
{
    const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    static readonly Dictionary<string, string> Procedures = new(StringComparer.OrdinalIgnoreCase);
    static string connectionString;

    record Result(List<(string Name, char Type)> Columns, List<object[]> Rows);

    public static void Start(string script, string databaseFile)
    {
        bool fresh = !File.Exists(databaseFile);
        connectionString = "Data Source=" + databaseFile;
        foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            var procedure = Regex.Match(batch, @"CREATE\s+PROCEDURE\s+(?:dbo\.)?(\w+).*?\bAS\s+BEGIN\b(.*)\bEND\s*$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (procedure.Success) Procedures[procedure.Groups[1].Value] = procedure.Groups[2].Value;
            else if (fresh && batch.Trim().Length > 0) Execute(batch, new());
        }
        var listener = new TcpListener(IPAddress.Loopback, 1433);
        listener.Start();
        new Thread(() => { while (true) { var client = listener.AcceptTcpClient(); new Thread(() => Serve(client)).Start(); } }) { IsBackground = true }.Start();
    }

    static (List<Result>, int) Execute(string sql, Dictionary<string, object> args)
    {
        // Each batch gets a new SQLite connection that closes when the batch ends. Session state
        // that SQL Server keeps per connection, such as temporary tables or an open transaction,
        // therefore does not carry over to the client's next batch.
        using var db = new SqliteConnection(connectionString);
        db.Open();
        db.CreateFunction("GETDATE", () => DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture));
        // Only the units mi and hh work; any other, even dd or minute, fails the batch, whereas
        // SQL Server's DATEADD takes every datepart.
        db.CreateFunction<string, long, string, string>("DATEADD", (unit, n, date) => date == null ? null : (unit.ToLowerInvariant() switch
        {
            "mi" => DateTime.Parse(date, CultureInfo.InvariantCulture).AddMinutes(n),
            "hh" => DateTime.Parse(date, CultureInfo.InvariantCulture).AddHours(n),
            _ => throw new NotSupportedException("DATEADD " + unit)
        }).ToString(DateFormat, CultureInfo.InvariantCulture));
        sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bDATEADD\s*\(\s*(\w+)\s*,", "DATEADD('$1',", RegexOptions.IgnoreCase);
        using var command = db.CreateCommand();
        command.CommandText = sql;
        // A parameter the client did not send is bound as NULL. Defaults in a procedure's header
        // are never seen, because only its body was kept. SQL Server would apply the default, or
        // fail with error 201 when there is none.
        foreach (Match name in Regex.Matches(sql, @"(?<!@)@\w+"))
        {
            if (command.Parameters.Contains(name.Value)) continue;
            object value = args.TryGetValue(name.Value, out var v) ? v : null;
            command.Parameters.AddWithValue(name.Value, value switch
            {
                null => DBNull.Value,
                bool b => b ? 1L : 0L,
                DateTime d => d.ToString(DateFormat, CultureInfo.InvariantCulture),
                decimal m => (double)m,
                _ => value
            });
        }
        var results = new List<Result>();
        using var reader = command.ExecuteReader();
        do
        {
            if (reader.FieldCount == 0) continue;
            var columns = new List<(string, char)>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                string declared;
                try { declared = reader.GetDataTypeName(i).ToUpperInvariant(); } catch (InvalidOperationException) { declared = "TEXT"; }
                // Types come from SQLite's declared names. Any type containing INT goes out as a
                // 4-byte int, BIGINT included, and DECIMAL or NUMERIC goes out as an 8-byte float.
                // SQL Server sends bigint and decimal, so a DataSet filled here has Int32 and
                // Double columns in place of Int64 and Decimal.
                columns.Add((reader.GetName(i), declared.Contains("INT") ? 'i' : declared.Contains("BIT") ? 'b' : declared.Contains("DATE") ? 'd'
                    : declared.Contains("DEC") || declared.Contains("NUM") || declared.Contains("REAL") || declared.Contains("FLOA") ? 'f' : 's'));
            }
            var rows = new List<object[]>();
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
            results.Add(new Result(columns, rows));
        } while (reader.NextResult());
        return (results, reader.RecordsAffected);
    }

    static void Serve(TcpClient client)
    {
        using var stream = client.GetStream();
        try
        {
            while (true)
            {
                var (type, data) = Receive(stream);
                var w = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                if (type == 0x12) // PRELOGIN: version, encryption not supported, instance, MARS off
                    w.Write(new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2, 0, 0 });
                else if (type == 0x10) Login(w);
                else if (type == 0x01 || type == 0x03)
                {
                    try
                    {
                        var (sql, args) = type == 0x01 ? (Encoding.Unicode.GetString(data, BitConverter.ToInt32(data, 0), data.Length - BitConverter.ToInt32(data, 0)), new()) : ReadRpc(data);
                        // The reply carries no return status and no output parameter values, both
                        // of which SQL Server sends after a procedure call, so OUTPUT and
                        // return-value parameters stay unfilled on the client.
                        var (results, affected) = Execute(sql, args);
                        foreach (var result in results) WriteResult(w, result);
                        Done(w, (ushort)(affected >= 0 ? 0x10 : 0), 0xC3, Math.Max(affected, 0));
                    }
                    catch (Exception ex) when (ex is SqliteException || ex is NotSupportedException || ex is KeyNotFoundException)
                    {
                        // Each caught failure goes back as error 50000, severity 16, with the
                        // SQLite text. SQL Server gives errors their own numbers, such as 2627 for
                        // a duplicate key, so code testing SqlException.Number sees only 50000.
                        var message = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
                        message.Write(50000); message.Write((byte)1); message.Write((byte)16);
                        message.Write((ushort)ex.Message.Length); message.Write(Encoding.Unicode.GetBytes(ex.Message));
                        BVarChar(message, "XIAdmission"); BVarChar(message, ""); message.Write(1);
                        byte[] body = ((MemoryStream)message.BaseStream).ToArray();
                        w.Write((byte)0xAA); w.Write((ushort)body.Length); w.Write(body);
                        Done(w, 0x02, 0, 0);
                    }
                }
                else Done(w, (ushort)(type == 0x06 ? 0x20 : 0), 0, 0);
                Send(stream, ((MemoryStream)w.BaseStream).ToArray());
            }
        }
        catch (IOException) { }
    }

    static (byte, byte[]) Receive(Stream stream)
    {
        var message = new MemoryStream();
        var header = new byte[8];
        while (true)
        {
            stream.ReadExactly(header);
            var payload = new byte[(header[2] << 8 | header[3]) - 8];
            stream.ReadExactly(payload);
            message.Write(payload);
            if ((header[1] & 1) == 1) return (header[0], message.ToArray());
        }
    }

    static void Send(Stream stream, byte[] message)
    {
        int offset = 0;
        byte packet = 1;
        do
        {
            int size = Math.Min(4088, message.Length - offset);
            bool last = offset + size == message.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packet++, 0 });
            stream.Write(message, offset, size);
            offset += size;
        } while (offset < message.Length);
    }

    /// <summary>
    /// Any login succeeds, because user, password and requested database go unchecked and the
    /// database is always reported as XIAdmission. SQL Server checks them and refuses a bad login
    /// with error 18456.
    /// </summary>
    static void Login(BinaryWriter w)
    {
        EnvChange(w, 1, Encoding.Unicode.GetBytes("XIAdmission"), true);
        EnvChange(w, 7, Collation, false);
        var ack = new BinaryWriter(new MemoryStream(), Encoding.Unicode);
        ack.Write(new byte[] { 1, 0x74, 0, 0, 4 });
        BVarChar(ack, "Microsoft SQL Server");
        ack.Write(new byte[] { 16, 0, 0, 0 });
        byte[] body = ((MemoryStream)ack.BaseStream).ToArray();
        w.Write((byte)0xAD); w.Write((ushort)body.Length); w.Write(body);
        Done(w, 0, 0, 0);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] value, bool characters)
    {
        w.Write((byte)0xE3); w.Write((ushort)(value.Length + 3)); w.Write(type);
        w.Write((byte)(characters ? value.Length / 2 : value.Length)); w.Write(value); w.Write((byte)0);
    }

    static void BVarChar(BinaryWriter w, string text)
    {
        w.Write((byte)text.Length); w.Write(Encoding.Unicode.GetBytes(text));
    }

    static void Done(BinaryWriter w, ushort status, ushort command, long count)
    {
        w.Write((byte)0xFD); w.Write(status); w.Write(command); w.Write(count);
    }

    // An RPC request: sp_executesql (its statement, declarations, then the named values) or a stored procedure by name.
    static (string, Dictionary<string, object>) ReadRpc(byte[] data)
    {
        var r = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
        r.BaseStream.Position = r.ReadInt32();
        ushort nameLength = r.ReadUInt16();
        string procedure = nameLength == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.ReadBytes(nameLength * 2));
        r.ReadUInt16();
        var values = new List<(string, object)>();
        while (r.BaseStream.Position < data.Length && data[r.BaseStream.Position] != 0x80 && data[r.BaseStream.Position] != 0xFF)
        {
            string name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            values.Add((name, ReadValue(r)));
        }
        if (procedure == "sp_executesql")
            return ((string)values[0].Item2, values.Skip(2).ToDictionary(v => v.Item1, v => v.Item2, StringComparer.OrdinalIgnoreCase));
        return (Procedures[Regex.Replace(procedure, @"^(\[?dbo\]?\.)?\[?|\]$", "")], values.ToDictionary(v => v.Item1, v => v.Item2, StringComparer.OrdinalIgnoreCase));
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        switch (type)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMN
                {
                    r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    if (type == 0x68) return r.ReadByte() != 0;
                    if (type == 0x26) return length switch { 1 => r.ReadByte(), 2 => r.ReadInt16(), 4 => r.ReadInt32(), _ => (object)r.ReadInt64() };
                    if (type == 0x6D) return length == 4 ? r.ReadSingle() : r.ReadDouble();
                    if (length == 4) return new DateTime(1900, 1, 1).AddDays(r.ReadUInt16()).AddMinutes(r.ReadUInt16());
                    return new DateTime(1900, 1, 1).AddDays(r.ReadInt32()).AddMilliseconds(Math.Round(r.ReadUInt32() * 10 / 3.0));
                }
            case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                {
                    r.ReadBytes(2);
                    byte scale = r.ReadByte();
                    int length = r.ReadByte();
                    if (length == 0) return null;
                    bool negative = r.ReadByte() == 0;
                    var digits = new byte[16];
                    r.Read(digits, 0, length - 1);
                    return new decimal(BitConverter.ToInt32(digits, 0), BitConverter.ToInt32(digits, 4), BitConverter.ToInt32(digits, 8), negative, scale);
                }
            case 0xE7: case 0xA7: case 0xA5: case 0xAD: // NVARCHAR, VARCHAR, VARBINARY, BINARY
                {
                    ushort max = r.ReadUInt16();
                    if (type == 0xE7 || type == 0xA7) r.ReadBytes(5);
                    byte[] bytes;
                    if (max == 0xFFFF) // PLP: total length, then chunks up to an empty one
                    {
                        if (r.ReadUInt64() == ulong.MaxValue) return null;
                        var chunks = new MemoryStream();
                        for (uint chunk = r.ReadUInt32(); chunk != 0; chunk = r.ReadUInt32()) chunks.Write(r.ReadBytes((int)chunk));
                        bytes = chunks.ToArray();
                    }
                    else
                    {
                        ushort length = r.ReadUInt16();
                        if (length == 0xFFFF) return null;
                        bytes = r.ReadBytes(length);
                    }
                    return type == 0xE7 ? Encoding.Unicode.GetString(bytes) : type == 0xA7 ? Encoding.Latin1.GetString(bytes) : bytes;
                }
            default:
                // Parameter types not listed above, such as DATE, DATETIME2, MONEY or
                // UNIQUEIDENTIFIER, are refused, although SQL Server accepts them.
                throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
        }
    }

    static void WriteResult(BinaryWriter w, Result result)
    {
        w.Write((byte)0x81); w.Write((ushort)result.Columns.Count);
        foreach (var (name, type) in result.Columns)
        {
            w.Write(0); w.Write((ushort)1);
            switch (type)
            {
                case 'i': w.Write(new byte[] { 0x26, 4 }); break;
                case 'b': w.Write(new byte[] { 0x68, 1 }); break;
                case 'd': w.Write(new byte[] { 0x6F, 8 }); break;
                case 'f': w.Write(new byte[] { 0x6D, 8 }); break;
                default: w.Write((byte)0xE7); w.Write((ushort)8000); w.Write(Collation); break;
            }
            BVarChar(w, name);
        }
        foreach (var row in result.Rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                object value = row[i];
                char type = result.Columns[i].Type;
                if (value is DBNull) { if (type == 's') w.Write((ushort)0xFFFF); else w.Write((byte)0); continue; }
                switch (type)
                {
                    case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(value, CultureInfo.InvariantCulture)); break;
                    case 'b': w.Write((byte)1); w.Write((byte)(Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? 1 : 0)); break;
                    case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(value, CultureInfo.InvariantCulture)); break;
                    case 'd':
                        var date = DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                        w.Write((byte)8); w.Write((int)(date.Date - new DateTime(1900, 1, 1)).TotalDays); w.Write((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                        break;
                    default:
                        byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                        w.Write((ushort)text.Length); w.Write(text);
                        break;
                }
            }
        }
        Done(w, 0x11, 0xC1, result.Rows.Count);
    }
}
