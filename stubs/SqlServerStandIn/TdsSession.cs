// Part of the SQL Server stand-in (see Program.cs): one client's TDS conversation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;

using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    internal class TdsSession
    {
        // Packet types
        private const byte SQLBATCH = 0x01, RPC = 0x03, REPLY = 0x04, ATTENTION = 0x06, LOGIN7 = 0x10, PRELOGIN = 0x12;
        // Tokens
        private const byte COLMETADATA = 0x81, ROW = 0xD1, DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF,
                           RETURNSTATUS = 0x79, ERROR = 0xAA, ENVCHANGE = 0xE3, LOGINACK = 0xAD;
        // DONE status
        private const ushort DONE_FINAL = 0x00, DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        // Data types
        private const byte INTN = 0x26, BITN = 0x68, DECIMALN = 0x6A, NUMERICN = 0x6C, FLTN = 0x6D, DATETIMN = 0x6F,
                           BIGVARCHAR = 0xA7, BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF;

        // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409 with its flags, sort id 52 (code page 1252).
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private static readonly Encoding CodePage = Encoding.GetEncoding(1252);
        private static readonly DateTime DayZero = new DateTime(1900, 1, 1);

        private readonly TcpClient Client;
        private readonly NetworkStream Net;
        private readonly string ConnectionString;
        private int PacketSize = 4096;

        public TdsSession(TcpClient Client, string ConnectionString)
        {
            this.Client = Client;
            Net = Client.GetStream();
            this.ConnectionString = ConnectionString;
        }

        public void Run()
        {
            try
            {
                using (SqliteConnection db = new SqliteConnection(ConnectionString))
                {
                    db.Open();
                    byte Type;
                    byte[] Msg;
                    while ((Msg = ReadMessage(out Type)) != null)
                    {
                        switch (Type)
                        {
                            case PRELOGIN: Send(PreLogin_Reply()); break;
                            case LOGIN7: Send(Login_Reply(Msg)); break;
                            case SQLBATCH: Send(Execute(db, Batch_Text(Msg), new List<SqliteParameter>(), false)); break;
                            case RPC: Send(Rpc(db, Msg)); break;
                            // An attention is only acknowledged here, because each request has
                            // already run to completion before the next message is read; SQL
                            // Server instead cancels the request that is still running.
                            case ATTENTION: Send(Token_Done(DONE, DONE_ATTN, 0, 0)); break;
                            default: throw new InvalidDataException("unsupported TDS packet type " + Type);
                        }
                    }
                }
            }
            catch (Exception Ex) when (Ex is IOException || Ex is InvalidDataException)
            {
                Console.Error.WriteLine("stand-in: client dropped: " + Ex.Message);
            }
            finally
            {
                Client.Close();
            }
        }

        #region Packets
        /// <summary>
        /// One whole message (its packets up to end of message), or null when the client closed.
        /// </summary>
        private byte[] ReadMessage(out byte Type)
        {
            MemoryStream Msg = new MemoryStream();
            byte[] Header = new byte[8];
            Type = 0;
            while (true)
            {
                if (!ReadFull(Header, 8)) { return null; }
                Type = Header[0];
                byte[] Body = new byte[((Header[2] << 8) | Header[3]) - 8];
                if (!ReadFull(Body, Body.Length)) { return null; }
                Msg.Write(Body, 0, Body.Length);
                if ((Header[1] & 0x01) != 0) { return Msg.ToArray(); }
            }
        }

        private bool ReadFull(byte[] Buffer, int Count)
        {
            for (int Got = 0, n; Got < Count; Got += n)
            {
                n = Net.Read(Buffer, Got, Count - Got);
                if (n == 0) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Sends a reply, split into packets of the negotiated size.
        /// </summary>
        private void Send(byte[] Payload)
        {
            int Chunk = PacketSize - 8;
            byte PacketID = 1;
            for (int At = 0; At == 0 || At < Payload.Length; At += Chunk)
            {
                int Len = Math.Min(Chunk, Payload.Length - At);
                bool Last = At + Len >= Payload.Length;
                byte[] Packet = new byte[Len + 8];
                Packet[0] = REPLY;
                Packet[1] = (byte)(Last ? 0x01 : 0x00);
                Packet[2] = (byte)((Len + 8) >> 8);
                Packet[3] = (byte)(Len + 8);
                Packet[6] = PacketID++;
                Buffer.BlockCopy(Payload, At, Packet, 8, Len);
                Net.Write(Packet, 0, Packet.Length);
            }
        }
        #endregion

        #region Login
        private static byte[] PreLogin_Reply()
        {
            // Option table (token, offset, length), then the data: version 16.0, encryption not
            // supported, no instance, no thread id, no MARS.
            byte[][] Data = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[0], new byte[] { 0x00 } };
            MemoryStream ms = new MemoryStream();
            int Offset = Data.Length * 5 + 1;
            for (byte Token = 0; Token < Data.Length; Token++)
            {
                ms.WriteByte(Token);
                ms.WriteByte((byte)(Offset >> 8)); ms.WriteByte((byte)Offset);
                ms.WriteByte(0); ms.WriteByte((byte)Data[Token].Length);
                Offset += Data[Token].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] d in Data) { ms.Write(d, 0, d.Length); }
            return ms.ToArray();
        }

        private byte[] Login_Reply(byte[] Login)
        {
            // The database name's offset and length (in characters) stand at bytes 68 and 70.
            string Database = Encoding.Unicode.GetString(Login, BitConverter.ToUInt16(Login, 68), BitConverter.ToUInt16(Login, 70) * 2);
            // An empty database name gives "master", and any other name is taken without checking
            // that it exists. SQL Server rejects a login to an unknown database and, when none is
            // named, uses the login's default database.
            if (Database.Length == 0) { Database = "master"; }

            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);

            Write_EnvChange(w, 1, B_VarChar(Database), B_VarChar("master"));
            Write_EnvChange(w, 7, Concat(new byte[] { (byte)Collation.Length }, Collation), new byte[] { 0 });

            byte[] ProgName = B_VarChar("SQL Server stand-in");
            w.Write(LOGINACK);
            w.Write((ushort)(1 + 4 + ProgName.Length + 4));
            w.Write((byte)1);                                   // T-SQL
            w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });     // TDS 7.4
            w.Write(ProgName);
            w.Write(new byte[] { 16, 0, 0, 0 });

            // The packet size stays 4096 whatever the client asked for. It is reported as the new
            // value, with the requested size as the old one, whereas SQL Server grants the size
            // the client requests within its limits.
            Write_EnvChange(w, 4, B_VarChar(PacketSize.ToString()), B_VarChar(BitConverter.ToUInt32(Login, 8).ToString()));
            w.Write(Token_Done(DONE, DONE_FINAL, 0, 0));
            return ms.ToArray();
        }

        private static void Write_EnvChange(BinaryWriter w, byte Type, byte[] NewValue, byte[] OldValue)
        {
            w.Write(ENVCHANGE);
            w.Write((ushort)(1 + NewValue.Length + OldValue.Length));
            w.Write(Type);
            w.Write(NewValue);
            w.Write(OldValue);
        }
        #endregion

        #region Requests
        /// <summary>
        /// The text of a SQL batch: UTF-16 after the ALL_HEADERS block.
        /// </summary>
        private static string Batch_Text(byte[] Msg)
        {
            int Skip = (int)BitConverter.ToUInt32(Msg, 0);
            return Encoding.Unicode.GetString(Msg, Skip, Msg.Length - Skip);
        }

        /// <summary>
        /// An sp_executesql call: its statement, then the parameters it declares, bound by name.
        /// </summary>
        private byte[] Rpc(SqliteConnection db, byte[] Msg)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(Msg));
            r.ReadBytes((int)r.ReadUInt32() - 4);
            ushort NameLen = r.ReadUInt16();
            string Proc = NameLen == 0xFFFF ? (r.ReadUInt16() == 10 ? "sp_executesql" : "?") : Encoding.Unicode.GetString(r.ReadBytes(NameLen * 2));
            r.ReadUInt16();                                                      // option flags

            string Sql = null;
            List<SqliteParameter> Args = new List<SqliteParameter>();
            for (int i = 0; r.BaseStream.Position < Msg.Length; i++)
            {
                string Name = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();                                                    // status flags
                object Value = Read_Value(r);
                if (i == 0) { Sql = (string)Value; }
                else if (i > 1) { Args.Add(new SqliteParameter(Name, Value)); }   // i == 1: declarations
            }

            // Only sp_executesql is served, and every other procedure gets an error reply, whereas
            // SQL Server runs any stored procedure named in an RPC.
            if (!Proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || Sql == null)
            {
                MemoryStream Err = new MemoryStream();
                Write_Error(new BinaryWriter(Err), "stand-in: only sp_executesql calls are served, not " + Proc);
                return Concat(Err.ToArray(), Token_Done(DONEPROC, DONE_ERROR, 0, 0));
            }
            return Execute(db, Sql, Args, true);
        }

        /// <summary>
        /// Reads a parameter's TYPE_INFO and value, giving the value as SQLite binds it.
        /// </summary>
        private static object Read_Value(BinaryReader r)
        {
            byte Type = r.ReadByte();
            switch (Type)
            {
                case INTN:
                case BITN:
                case FLTN:
                case DATETIMN:
                {
                    r.ReadByte();
                    byte Len = r.ReadByte();
                    if (Len == 0) { return DBNull.Value; }
                    byte[] b = r.ReadBytes(Len);
                    if (Type == DATETIMN)
                    {
                        DateTime dt = DayZero.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(BitConverter.ToUInt32(b, 4) * 10.0 / 3);
                        return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                    }
                    if (Type == FLTN) { return Len == 8 ? BitConverter.ToDouble(b, 0) : BitConverter.ToSingle(b, 0); }
                    return Len == 1 ? b[0] : Len == 2 ? BitConverter.ToInt16(b, 0) : Len == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                }
                case DECIMALN:
                case NUMERICN:
                {
                    r.ReadByte(); r.ReadByte();
                    byte Scale = r.ReadByte();
                    byte Len = r.ReadByte();
                    if (Len == 0) { return DBNull.Value; }
                    bool Positive = r.ReadByte() == 1;
                    byte[] b = new byte[16];
                    r.Read(b, 0, Len - 1);
                    return new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !Positive, Scale);
                }
                case BIGVARCHAR:
                case BIGCHAR:
                case NVARCHAR:
                case NCHAR:
                {
                    ushort MaxLen = r.ReadUInt16();
                    r.ReadBytes(5);                                              // collation
                    byte[] b;
                    if (MaxLen == 0xFFFF)
                    {
                        // (max) types come as PLP: total length, then chunks up to a zero one.
                        if (r.ReadUInt64() == ulong.MaxValue) { return DBNull.Value; }
                        MemoryStream Plp = new MemoryStream();
                        for (uint n; (n = r.ReadUInt32()) != 0;) { Plp.Write(r.ReadBytes((int)n), 0, (int)n); }
                        b = Plp.ToArray();
                    }
                    else
                    {
                        ushort Len = r.ReadUInt16();
                        if (Len == 0xFFFF) { return DBNull.Value; }
                        b = r.ReadBytes(Len);
                    }
                    return (Type == NVARCHAR || Type == NCHAR) ? Encoding.Unicode.GetString(b) : CodePage.GetString(b);
                }
                default:
                    throw new InvalidDataException("unsupported parameter type 0x" + Type.ToString("X2"));
            }
        }
        #endregion

        #region Results
        /// <summary>
        /// Runs the statements on SQLite and builds the reply: each result set, the statements'
        /// row count, and for an RPC its return status. A failure gives an ERROR token instead.
        /// </summary>
        private static byte[] Execute(SqliteConnection db, string Sql, List<SqliteParameter> Args, bool Is_Rpc)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            byte DoneToken = Is_Rpc ? DONEINPROC : DONE;
            ushort More = Is_Rpc ? DONE_MORE : DONE_FINAL;
            try
            {
                using (SqliteCommand cmd = db.CreateCommand())
                {
                    // The statement text goes to SQLite as it stands, with no translation of
                    // T-SQL, so only statements that SQLite also accepts run here, unlike on SQL
                    // Server.
                    cmd.CommandText = Sql;
                    cmd.Parameters.AddRange(Args.ToArray());
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (reader.FieldCount > 0) { Write_ResultSet(w, reader, DoneToken); }
                        } while (reader.NextResult());

                        int Count = reader.RecordsAffected;
                        w.Write(Token_Done(DoneToken, (ushort)(More | (Count >= 0 ? DONE_COUNT : 0)), Command_Code(Sql), Math.Max(Count, 0)));
                    }
                }
            }
            catch (Exception Ex) when (Ex is SqliteException || Ex is FormatException || Ex is InvalidCastException || Ex is OverflowException)
            {
                ms.SetLength(0);
                Write_Error(w, Ex.Message);
                w.Write(Token_Done(DoneToken, (ushort)(More | DONE_ERROR), 0, 0));
            }
            if (Is_Rpc)
            {
                w.Write(RETURNSTATUS);
                // The return status is always 0 here, even after an error, whereas sp_executesql
                // on SQL Server returns a nonzero status when it fails.
                w.Write(0);
                w.Write(Token_Done(DONEPROC, DONE_FINAL, 0, 0));
            }
            return ms.ToArray();
        }

        /// <summary>
        /// COLMETADATA, a ROW per row and a DONE with the row count. Each column is typed from its
        /// declared SQLite type, or from its values where the column is an expression.
        /// </summary>
        private static void Write_ResultSet(BinaryWriter w, SqliteDataReader reader, byte DoneToken)
        {
            int Cols = reader.FieldCount;
            List<object[]> Rows = new List<object[]>();
            while (reader.Read())
            {
                object[] Row = new object[Cols];
                reader.GetValues(Row);
                Rows.Add(Row);
            }

            byte[] Types = new byte[Cols];
            byte[] Sizes = new byte[Cols];
            w.Write(COLMETADATA);
            w.Write((ushort)Cols);
            for (int c = 0; c < Cols; c++)
            {
                Types[c] = Column_Type(reader.GetDataTypeName(c), Rows, c, out Sizes[c]);
                w.Write(0);                                                      // user type
                w.Write((ushort)0x0005);                                         // nullable, updatable
                w.Write(Types[c]);
                switch (Types[c])
                {
                    // Every text column is reported as nvarchar of 8000 bytes whatever its
                    // declared type and length, unlike SQL Server, which reports each column's own
                    // type. Longer values therefore fail in Write_Cell instead of being sent as
                    // nvarchar(max).
                    case NVARCHAR: w.Write((ushort)8000); w.Write(Collation); break;
                    // Decimal columns always report precision 38 here, not the column's declared
                    // precision as SQL Server does.
                    case DECIMALN: w.Write((byte)17); w.Write((byte)38); w.Write(Sizes[c]); break;
                    default: w.Write(Sizes[c]); break;                            // INTN, BITN, FLTN, DATETIMN: length
                }
                w.Write(B_VarChar(reader.GetName(c)));
            }

            foreach (object[] Row in Rows)
            {
                w.Write(ROW);
                for (int c = 0; c < Cols; c++) { Write_Cell(w, Types[c], Sizes[c], Row[c]); }
            }
            w.Write(Token_Done(DoneToken, DONE_MORE | DONE_COUNT, 0xC1, Rows.Count));
        }

        /// <summary>
        /// The TDS type of a column; Size is the length of INTN, BITN, FLTN and DATETIMN, and the
        /// scale of DECIMALN.
        /// </summary>
        private static byte Column_Type(string Declared, List<object[]> Rows, int c, out byte Size)
        {
            string d = (Declared ?? "").ToUpperInvariant();
            Size = 8;
            if (d.Contains("CHAR") || d.Contains("TEXT")) { return NVARCHAR; }
            if (d.Contains("DATE") || d.Contains("TIME")) { return DATETIMN; }
            if (d.Contains("BIT") || d.Contains("BOOL")) { Size = 1; return BITN; }
            if (d.Contains("BIGINT")) { return INTN; }
            if (d.Contains("INT")) { Size = 4; return INTN; }
            if (d.Contains("DEC") || d.Contains("NUMERIC") || d.Contains("MONEY"))
            {
                Match m = Regex.Match(d, @",\s*(\d+)\s*\)");
                Size = (byte)(m.Success ? int.Parse(m.Groups[1].Value) : d.Contains("MONEY") ? 4 : 0);
                return DECIMALN;
            }
            if (d.Contains("REAL") || d.Contains("FLOA") || d.Contains("DOUB")) { return FLTN; }

            // An expression such as Count(...): typed from the values it gave.
            bool Integer = false, Wide = false;
            foreach (object[] Row in Rows)
            {
                if (Row[c] is double) { return FLTN; }
                if (!(Row[c] is long)) { continue; }
                Integer = true;
                Wide |= (long)Row[c] < int.MinValue || (long)Row[c] > int.MaxValue;
            }
            if (!Integer) { return NVARCHAR; }
            Size = (byte)(Wide ? 8 : 4);
            return INTN;
        }

        private static void Write_Cell(BinaryWriter w, byte Type, byte Size, object Value)
        {
            bool Null = Value == null || Value == DBNull.Value;
            switch (Type)
            {
                case NVARCHAR:
                    if (Null) { w.Write((ushort)0xFFFF); break; }
                    byte[] s = Encoding.Unicode.GetBytes(Convert.ToString(Value, CultureInfo.InvariantCulture));
                    if (s.Length > 8000) { throw new OverflowException("stand-in: a text value over 4000 characters"); }
                    w.Write((ushort)s.Length);
                    w.Write(s);
                    break;
                case DATETIMN:
                    if (Null) { w.Write((byte)0); break; }
                    DateTime dt = Convert.ToDateTime(Value, CultureInfo.InvariantCulture);
                    w.Write((byte)8);
                    w.Write((dt.Date - DayZero).Days);
                    w.Write((uint)Math.Round(dt.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                case DECIMALN:
                    if (Null) { w.Write((byte)0); break; }
                    decimal v = decimal.Round(Convert.ToDecimal(Value, CultureInfo.InvariantCulture), Size);
                    int[] Bits = decimal.GetBits(v);
                    // Bring the mantissa to the column's scale.
                    decimal Mantissa = new decimal(Bits[0], Bits[1], Bits[2], false, 0);
                    for (int k = (Bits[3] >> 16) & 0xFF; k < Size; k++) { Mantissa *= 10; }
                    Bits = decimal.GetBits(Mantissa);
                    w.Write((byte)17);
                    w.Write((byte)(v < 0 ? 0 : 1));
                    w.Write(Bits[0]); w.Write(Bits[1]); w.Write(Bits[2]); w.Write(0);
                    break;
                default:
                    if (Null) { w.Write((byte)0); break; }
                    w.Write(Size);
                    if (Type == FLTN) { w.Write(Convert.ToDouble(Value, CultureInfo.InvariantCulture)); }
                    else if (Type == BITN) { w.Write(Convert.ToBoolean(Value, CultureInfo.InvariantCulture)); }
                    else if (Size == 4) { w.Write(Convert.ToInt32(Value, CultureInfo.InvariantCulture)); }
                    else { w.Write(Convert.ToInt64(Value, CultureInfo.InvariantCulture)); }
                    break;
            }
        }

        /// <summary>
        /// The CurCmd of a DONE token. The client counts affected rows for any but SELECT (0xC1).
        /// </summary>
        private static ushort Command_Code(string Sql)
        {
            string Verb = Sql.TrimStart().Split(new[] { ' ', '\t', '\r', '\n', '(' }, 2)[0].ToUpperInvariant();
            switch (Verb)
            {
                case "SELECT": return 0xC1;
                case "INSERT": return 0xC3;
                case "DELETE": return 0xC4;
                case "UPDATE": return 0xC5;
                default: return 0;
            }
        }

        private static byte[] Token_Done(byte Token, ushort Status, ushort CurCmd, long Count)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(Token);
            w.Write(Status);
            w.Write(CurCmd);
            w.Write(Count);
            return ms.ToArray();
        }

        /// <summary>
        /// An ERROR token of severity 16, which the client raises as SqlException.
        /// </summary>
        private static void Write_Error(BinaryWriter w, string Message)
        {
            byte[] Text = Encoding.Unicode.GetBytes(Message);
            byte[] Server = B_VarChar("stand-in");
            w.Write(ERROR);
            w.Write((ushort)(4 + 1 + 1 + 2 + Text.Length + Server.Length + 1 + 4));
            // Every error carries number 50000, state 1 and severity 16 whatever went wrong, where
            // SQL Server sends the specific error number. Client code that branches on
            // SqlException.Number therefore sees 50000 here.
            w.Write(50000);
            w.Write((byte)1);
            w.Write((byte)16);
            w.Write((ushort)Message.Length);
            w.Write(Text);
            w.Write(Server);
            w.Write((byte)0);                                                    // no procedure
            w.Write(1);                                                          // line
        }
        #endregion

        private static byte[] B_VarChar(string Value)
        {
            return Concat(new byte[] { (byte)Value.Length }, Encoding.Unicode.GetBytes(Value));
        }

        private static byte[] Concat(byte[] a, byte[] b)
        {
            byte[] ab = new byte[a.Length + b.Length];
            Buffer.BlockCopy(a, 0, ab, 0, a.Length);
            Buffer.BlockCopy(b, 0, ab, a.Length, b.Length);
            return ab;
        }
    }
}
