// SQL Server stand-in (TDS server for the tests): listens on 127.0.0.1, speaks the parts of TDS 7.4 that
// System.Data.SqlClient sends for the project's calls (PRELOGIN without encryption, LOGIN7, SQL batches,
// RPC sp_executesql, transaction manager requests, bulk load and the attention that follows it) and MARS
// through SMP framing, and hands the SQL on to SQLite (Engine). Written from [MS-TDS] and [MC-SMP].
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    /// <summary>The server. Tests start it in-process: <c>new TdsServer().Start(port, dataFile, schemaFile)</c>.</summary>
    public class TdsServer
    {
        TcpListener listener;
        string dataFile;
        readonly List<TcpClient> clients = new List<TcpClient>();
        volatile bool stopping;

        /// <summary>Listens on 127.0.0.1:port. A new (missing or empty) data file gets the schema first.</summary>
        public void Start(int port, string dataFile, string schemaFile)
        {
            this.dataFile = Path.GetFullPath(dataFile);
            if (!File.Exists(this.dataFile) || new FileInfo(this.dataFile).Length == 0)
                Engine.CreateDatabase(this.dataFile, schemaFile);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "TDS accept" }.Start();
        }

        public void Stop()
        {
            stopping = true;
            listener.Stop();
            lock (clients)
                foreach (var c in clients.ToArray()) c.Close();
        }

        void Accept()
        {
            while (!stopping)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                lock (clients) clients.Add(client);
                new Thread(() =>
                {
                    new Connection(client, dataFile).Run();
                    lock (clients) clients.Remove(client);
                }) { IsBackground = true, Name = "TDS connection" }.Start();
            }
        }
    }

    /// <summary>One SMP session (MARS), or the plain connection when MARS is off.</summary>
    class Session
    {
        public ushort Id;
        public bool Smp;
        public uint SentSeq, ReceivedSeq;
        public byte PacketId;
        public readonly MemoryStream Incoming = new MemoryStream();
        public readonly MemoryStream Message = new MemoryStream();
        public bool ResetRequested;
    }

    class Connection
    {
        readonly TcpClient tcp;
        readonly Stream net;
        readonly string dataFile;
        readonly Dictionary<ushort, Session> sessions = new Dictionary<ushort, Session>();
        readonly Session plain = new Session();
        Engine engine;
        int packetSize = 4096;
        bool mars;
        long transactionId;
        byte[] transaction = new byte[0];

        public Connection(TcpClient tcp, string dataFile)
        {
            this.tcp = tcp;
            this.dataFile = dataFile;
            tcp.NoDelay = true;
            net = tcp.GetStream();
        }

        public void Run()
        {
            try
            {
                byte[] head = new byte[16];
                while (Fill(head, 0, 1))
                {
                    if (head[0] == 0x53)
                    {
                        if (!Fill(head, 1, 15)) break;
                        Smp(head);
                    }
                    else
                    {
                        if (!Fill(head, 1, 7)) break;
                        int length = (head[2] << 8) | head[3];
                        byte[] packet = new byte[length];
                        Array.Copy(head, packet, 8);
                        if (!Fill(packet, 8, length - 8)) break;
                        Packet(plain, packet);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("SqlServerStandIn: " + e); }
            finally
            {
                tcp.Close();
                if (engine != null) engine.Dispose();
            }
        }

        bool Fill(byte[] buffer, int offset, int count)
        {
            while (count > 0)
            {
                int n = net.Read(buffer, offset, count);
                if (n <= 0) return false;
                offset += n; count -= n;
            }
            return true;
        }

        void Smp(byte[] head)
        {
            byte flags = head[1];
            ushort sid = BitConverter.ToUInt16(head, 2);
            int length = BitConverter.ToInt32(head, 4);
            byte[] payload = new byte[length - 16];
            if (!Fill(payload, 0, payload.Length)) throw new IOException("closed");
            Session s;
            if ((flags & 0x01) != 0)                                   // SYN
            {
                sessions[sid] = new Session { Id = sid, Smp = true };
                return;
            }
            if (!sessions.TryGetValue(sid, out s)) return;
            if ((flags & 0x04) != 0) { sessions.Remove(sid); return; }  // FIN
            if ((flags & 0x08) == 0) return;                           // ACK: we do not wait for windows
            s.ReceivedSeq = BitConverter.ToUInt32(head, 8);
            s.Incoming.Write(payload, 0, payload.Length);
            byte[] buffered = s.Incoming.ToArray();
            int used = 0;
            bool answered = false;
            while (buffered.Length - used >= 8)
            {
                int len = (buffered[used + 2] << 8) | buffered[used + 3];
                if (buffered.Length - used < len) break;
                byte[] packet = new byte[len];
                Array.Copy(buffered, used, packet, 0, len);
                used += len;
                answered |= Packet(s, packet);
            }
            s.Incoming.SetLength(0);
            s.Incoming.Write(buffered, used, buffered.Length - used);
            if (!answered) SmpFrame(s, 0x02, null);                   // ACK: open the client's send window
        }

        /// <summary>Adds a TDS packet to the session's message; returns true when a response was sent.</summary>
        bool Packet(Session s, byte[] packet)
        {
            byte type = packet[0], status = packet[1];
            if (s.Message.Length == 0 && (status & 0x18) != 0) s.ResetRequested = true;
            s.Message.Write(packet, 8, packet.Length - 8);
            if ((status & 0x01) == 0 && type != 0x06) return false;
            byte[] message = s.Message.ToArray();
            s.Message.SetLength(0);
            // A reset requested by the client only rolls back an open transaction, where a real
            // SQL Server resets the whole session state, such as SET options and temporary tables.
            if (s.ResetRequested && engine != null)
            {
                s.ResetRequested = false;
                if (engine.TranCount > 0) engine.Rollback();
                transaction = new byte[0];
            }
            var o = new TokenWriter();
            try
            {
                Handle(type, message, o);
            }
            catch (Exception e)
            {
                // Every failure becomes error 50000 carrying the exception's message, where a real
                // SQL Server raises the number that belongs to the fault.
                o = new TokenWriter();
                o.Error(50000, e.Message, 1);
                o.Done(0xFD, TokenWriter.DoneError, 0, 0);
            }
            Send(s, o.Stream.ToArray());
            return true;
        }

        void Handle(byte type, byte[] message, TokenWriter o)
        {
            switch (type)
            {
                case 0x12: PreLogin(message, o); break;
                case 0x10: Login(message, o); break;
                case 0x01:
                    engine.Batch(Encoding.Unicode.GetString(message, HeadersLength(message), message.Length - HeadersLength(message)), null, o, false);
                    break;
                case 0x03: Rpc(message, o); break;
                case 0x0E: TransactionRequest(message, o); break;
                case 0x07: BulkLoad(message, o); break;
                case 0x06: o.Done(0xFD, TokenWriter.DoneAttn, 0, 0); break;   // attention: SqlBulkCopy sends one after the load
                default: throw new NotSupportedException("Packet type " + type + " is not supported.");
            }
        }

        static int HeadersLength(byte[] message) { return BitConverter.ToInt32(message, 0); }

        /// <summary>
        /// Only the client's MARS choice is read, and the answer always says that encryption is not
        /// supported, where a real SQL Server can negotiate TLS here.
        /// </summary>
        void PreLogin(byte[] message, TokenWriter o)
        {
            for (int i = 0; message[i] != 0xFF; i += 5)
                if (message[i] == 0x04)                                    // MARS option
                    mars = message[(message[i + 1] << 8) | message[i + 2]] == 1;
            byte[] data = { 12, 0, 0x07, 0xD0, 0, 0, 2, 0, (byte)(mars ? 1 : 0) };  // version, ENCRYPT_NOT_SUP, instance, MARS
            byte[][] options = { new byte[] { 0, 0, 6 }, new byte[] { 1, 6, 1 }, new byte[] { 2, 7, 1 }, new byte[] { 4, 8, 1 } };
            int headerLength = options.Length * 5 + 1;
            foreach (var opt in options)
            {
                o.Byte(opt[0]);
                o.Byte(0); o.Byte((byte)(headerLength + opt[1]));
                o.Byte(0); o.Byte(opt[2]);
            }
            o.Byte(0xFF);
            o.Bytes(data);
        }

        /// <summary>
        /// Accepts any login: user name, password and the other LOGIN7 fields are never read, only
        /// the packet size and the database. A real SQL Server authenticates the login and rejects
        /// a database that does not exist. An empty database name falls back to master.
        /// </summary>
        void Login(byte[] m, TokenWriter o)
        {
            int requested = BitConverter.ToInt32(m, 8);
            Func<int, string> field = at => Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
            string database = field(68);
            if (database.Length == 0) database = "master";
            engine = new Engine(dataFile, database);
            o.EnvChange(1, database, "master");
            o.EnvChange(7, TokenWriter.Collation, new byte[0]);
            o.EnvChange(2, "us_english", "");
            o.LoginAck();
            if (requested > 512) packetSize = requested;
            o.EnvChange(4, packetSize.ToString(), "4096");
            o.Done(0xFD, 0, 0, 0);
        }

        void Rpc(byte[] m, TokenWriter o)
        {
            var rd = new TdsReader(m, HeadersLength(m));
            int nameLength = rd.R.ReadUInt16();
            // A procedure sent by id is recognised only as id 10, sp_executesql, and any other id
            // gets the name "?".
            string proc = nameLength == 0xFFFF ? (rd.R.ReadUInt16() == 10 ? "sp_executesql" : "?")
                : Encoding.Unicode.GetString(rd.R.ReadBytes(nameLength * 2));
            rd.R.ReadUInt16();                                             // option flags
            var ps = new List<KeyValuePair<string, object>>();
            while (!rd.AtEnd)
            {
                string name = rd.BVarChar();
                rd.R.ReadByte();                                           // status flags
                ps.Add(new KeyValuePair<string, object>(name, rd.ReadValue(rd.ReadTypeInfo())));
            }
            // Only sp_executesql runs, and any other procedure gets error 2812, where a real SQL
            // Server runs any stored procedure it has.
            if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                o.Error(2812, "Could not find stored procedure '" + proc + "'.", 1);
                o.Done(0xFE, TokenWriter.DoneError, 0, 0);
                return;
            }
            // The declaration list in the second parameter is skipped, so the parameters keep the
            // types they were sent with, where SQL Server converts them to the declared types.
            engine.Batch((string)ps[0].Value, ps.GetRange(Math.Min(2, ps.Count), Math.Max(0, ps.Count - 2)), o, true);
        }

        void TransactionRequest(byte[] m, TokenWriter o)
        {
            var rd = new TdsReader(m, HeadersLength(m));
            int request = rd.R.ReadUInt16();
            switch (request)
            {
                case 5:                                                    // TM_BEGIN_XACT
                    Begin(o);
                    break;
                case 7:                                                    // TM_COMMIT_XACT
                case 8:                                                    // TM_ROLLBACK_XACT
                    rd.BVarChar();
                    byte flags = rd.AtEnd ? (byte)0 : rd.R.ReadByte();
                    if (engine.TranCount > 0)
                    {
                        if (request == 7) engine.Commit(); else engine.Rollback();
                        o.EnvChange((byte)(request == 7 ? 9 : 10), new byte[0], transaction);
                        transaction = new byte[0];
                    }
                    if ((flags & 1) != 0) Begin(o);
                    break;
                default:                                                   // save points and others: nothing to do
                    break;
            }
            o.Done(0xFD, 0, 0, 0);
        }

        void Begin(TokenWriter o)
        {
            engine.Begin();
            transaction = BitConverter.GetBytes(++transactionId);
            o.EnvChange(8, transaction, new byte[0]);
        }

        void BulkLoad(byte[] m, TokenWriter o)
        {
            var rd = new TdsReader(m, 0);
            var names = new List<string>();
            var types = new List<TypeInfo>();
            var rows = new List<object[]>();
            while (!rd.AtEnd)
            {
                byte token = rd.R.ReadByte();
                if (token == 0x81)
                {
                    int count = rd.R.ReadUInt16();
                    for (int i = 0; i < count && count != 0xFFFF; i++)
                    {
                        rd.R.ReadInt32(); rd.R.ReadUInt16();               // user type, flags
                        types.Add(rd.ReadTypeInfo());
                        names.Add(rd.BVarChar());
                    }
                }
                else if (token == 0xD1)
                {
                    var row = new object[types.Count];
                    for (int i = 0; i < row.Length; i++) row[i] = rd.ReadValue(types[i]);
                    rows.Add(row);
                }
                else break;                                                // DONE
            }
            long n = engine.BulkInsert(names, rows);
            o.Done(0xFD, TokenWriter.DoneCount, 0, n);
        }

        void Send(Session s, byte[] message)
        {
            int size = packetSize - 8, offset = 0;
            do
            {
                int n = Math.Min(size, message.Length - offset);
                byte[] packet = new byte[n + 8];
                packet[0] = 0x04;
                packet[1] = (byte)(offset + n >= message.Length ? 1 : 0);
                packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8);
                packet[6] = ++s.PacketId;
                Array.Copy(message, offset, packet, 8, n);
                offset += n;
                if (s.Smp) SmpFrame(s, 0x08, packet);
                else net.Write(packet, 0, packet.Length);
            } while (offset < message.Length);
            net.Flush();
        }

        void SmpFrame(Session s, byte flags, byte[] data)
        {
            int length = 16 + (data == null ? 0 : data.Length);
            var frame = new byte[length];
            frame[0] = 0x53; frame[1] = flags;
            BitConverter.GetBytes(s.Id).CopyTo(frame, 2);
            BitConverter.GetBytes(length).CopyTo(frame, 4);
            if (flags == 0x08) s.SentSeq++;
            BitConverter.GetBytes(s.SentSeq).CopyTo(frame, 8);
            BitConverter.GetBytes(s.ReceivedSeq + 4).CopyTo(frame, 12);
            if (data != null) data.CopyTo(frame, 16);
            net.Write(frame, 0, length);
        }
    }
}
