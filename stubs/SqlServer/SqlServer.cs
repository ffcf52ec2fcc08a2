// Stand-in for SQL Server, which can't be had here: a small server on 127.0.0.1 that speaks enough of
// SQL Server's protocol (TDS 7.4, no encryption) for System.Data.SqlClient, and hands each statement to
// SQLite over a store file. It rewrites only the T-SQL that SQLite lacks in the statements that the
// program and the schema send.
// Usage: SqlServer <port> <store file> [scripts run once when the store is new]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Data.Sqlite;

static class SqlServer
{
    static String STORE;
    // The collation of every string: SQL_Latin1_General_CP1_CI_AS (sort id 52).
    static readonly byte[] COLACION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    static void Main(String[] args)
    {
        bool nuevo = !File.Exists(args[1]);
        STORE = "Data Source=" + args[1];
        if (nuevo)
            foreach (String script in args.Skip(2))
                using (var conexion = new SqliteConnection(STORE))
                {
                    conexion.Open();
                    var comando = conexion.CreateCommand();
                    comando.CommandText = Translate(File.ReadAllText(script));
                    comando.ExecuteNonQuery();
                }

        var listener = new TcpListener(IPAddress.Loopback, Int32.Parse(args[0]));
        listener.Start();
        Console.WriteLine("Listening on 127.0.0.1:" + args[0] + " over " + args[1]);
        while (true)
        {
            TcpClient cliente = listener.AcceptTcpClient();
            new Thread(() => Serve(cliente)) { IsBackground = true }.Start();
        }
    }

    static String Translate(String sql)
    {
        sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"CONVERT\s*\(\s*VARCHAR\s*,\s*(\w+)\s*,\s*103\s*\)", "strftime('%d/%m/%Y', $1)", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"CONVERT\s*\(\s*date\s*,\s*getdate\s*\(\s*\)\s*\)", "date('now', 'localtime')", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"VARBINARY\s*\(\s*MAX\s*\)", "BLOB", RegexOptions.IgnoreCase);
    }

    static void Serve(TcpClient cliente)
    {
        using (cliente)
        {
            Stream red = cliente.GetStream();
            try
            {
                while (true)
                {
                    byte[] datos = ReadMessage(red, out int tipo);
                    if (tipo == 0x12)
                        // PRELOGIN: VERSION 14.0 and ENCRYPTION = NOT_SUP, so no TLS is started.
                        Send(red, new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 14, 0, 0, 0, 0, 0, 2 });
                    else if (tipo == 0x10)
                        Send(red, LoginAck());
                    else if (tipo == 0x01)
                    {
                        int cabeceras = BitConverter.ToInt32(datos, 0);
                        Send(red, Execute(Encoding.Unicode.GetString(datos, cabeceras, datos.Length - cabeceras), new List<SqliteParameter>()));
                    }
                    else if (tipo == 0x03)
                        Send(red, Rpc(datos));
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
        }
    }

    static byte[] ReadMessage(Stream red, out int tipo)
    {
        var mensaje = new MemoryStream();
        var cabecera = new byte[8];
        do
        {
            red.ReadExactly(cabecera);
            var datos = new byte[(cabecera[2] << 8 | cabecera[3]) - 8];
            red.ReadExactly(datos);
            mensaje.Write(datos);
        } while ((cabecera[1] & 0x01) == 0);
        tipo = cabecera[0];
        return mensaje.ToArray();
    }

    static void Send(Stream red, byte[] datos)
    {
        int i = 0;
        do
        {
            int n = Math.Min(4096 - 8, datos.Length - i);
            var paquete = new byte[n + 8];
            paquete[0] = 0x04;
            paquete[1] = (byte)(i + n == datos.Length ? 0x01 : 0x00);
            paquete[2] = (byte)((n + 8) >> 8);
            paquete[3] = (byte)(n + 8);
            Array.Copy(datos, i, paquete, 8, n);
            red.Write(paquete);
            i += n;
        } while (i < datos.Length);
    }

    static byte[] LoginAck()
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        // ENVCHANGE 7: the collation, which the client needs to send string parameters.
        w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
        w.Write(COLACION);
        w.Write((byte)0);
        byte[] nombre = Encoding.Unicode.GetBytes("SqlServer");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + 1 + nombre.Length + 4));
        w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(nombre.Length / 2) });
        w.Write(nombre);
        w.Write(new byte[] { 14, 0, 0, 0 });
        Done(w, 0, 0);
        return m.ToArray();
    }

    static void Done(BinaryWriter w, ushort estado, long filas)
    {
        w.Write((byte)0xFD);
        w.Write(estado);
        w.Write((ushort)0);
        w.Write(filas);
    }

    /// <summary>
    /// An RPC of sp_executesql: the statement, the declarations of its parameters, then the parameters.
    /// </summary>
    static byte[] Rpc(byte[] datos)
    {
        var r = new BinaryReader(new MemoryStream(datos));
        try
        {
            r.ReadBytes(r.ReadInt32() - 4);
            int procedimiento = r.ReadUInt16();
            r.ReadBytes(procedimiento == 0xFFFF ? 2 : procedimiento * 2);
            r.ReadUInt16();
            var valores = new List<(String, object)>();
            while (r.BaseStream.Position < r.BaseStream.Length)
            {
                String nombre = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
                r.ReadByte();
                valores.Add((nombre, ReadValue(r)));
            }
            return Execute((String)valores[0].Item2, valores.Skip(2).Select(v => new SqliteParameter(v.Item1, v.Item2)).ToList());
        }
        catch (Exception ex)
        {
            return Error(ex.Message);
        }
    }

    static object ReadValue(BinaryReader r)
    {
        byte tipo = r.ReadByte();
        if (tipo == 0x26)
        {
            r.ReadByte();
            int n = r.ReadByte();
            return n == 0 ? DBNull.Value : n == 4 ? r.ReadInt32() : n == 8 ? r.ReadInt64() : throw new NotSupportedException("INTN(" + n + ")");
        }
        if (tipo != 0xE7 && tipo != 0xA5)
            throw new NotSupportedException("Parameter type 0x" + tipo.ToString("X2"));

        int maximo = r.ReadUInt16();
        if (tipo == 0xE7)
            r.ReadBytes(5);
        byte[] bytes;
        if (maximo == 0xFFFF)
        {
            if (r.ReadUInt64() == UInt64.MaxValue)
                return DBNull.Value;
            var m = new MemoryStream();
            for (int n = r.ReadInt32(); n > 0; n = r.ReadInt32())
                m.Write(r.ReadBytes(n));
            bytes = m.ToArray();
        }
        else
        {
            int n = r.ReadUInt16();
            if (n == 0xFFFF)
                return DBNull.Value;
            bytes = r.ReadBytes(n);
        }
        return tipo == 0xE7 ? Encoding.Unicode.GetString(bytes) : bytes;
    }

    /// <summary>
    /// Runs one statement in SQLite and answers with its result set (COLMETADATA, ROWs, DONE) or its
    /// row count, or with its error.
    /// </summary>
    static byte[] Execute(String sql, List<SqliteParameter> parametros)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        try
        {
            using (var conexion = new SqliteConnection(STORE))
            {
                conexion.Open();
                var comando = conexion.CreateCommand();
                comando.CommandText = Translate(sql);
                comando.Parameters.AddRange(parametros);
                using (var lector = comando.ExecuteReader())
                {
                    if (lector.FieldCount == 0)
                    {
                        Done(w, 0x10, lector.RecordsAffected);
                        return m.ToArray();
                    }

                    var filas = new List<object[]>();
                    while (lector.Read())
                    {
                        var fila = new object[lector.FieldCount];
                        lector.GetValues(fila);
                        filas.Add(fila);
                    }

                    // SQLite reports a first-row type for expressions, so each column takes its type
                    // from its values: integers, blobs, and text for all else (also when all are NULL).
                    var tipos = new byte[lector.FieldCount];
                    w.Write((byte)0x81);
                    w.Write((ushort)lector.FieldCount);
                    for (int i = 0; i < lector.FieldCount; i++)
                    {
                        object primero = filas.Select(f => f[i]).FirstOrDefault(v => v != DBNull.Value);
                        tipos[i] = primero is long ? (byte)0x26 : primero is byte[] ? (byte)0xA5 : (byte)0xE7;
                        w.Write(0);
                        w.Write((ushort)0x0001);
                        w.Write(tipos[i]);
                        if (tipos[i] == 0x26)
                            w.Write((byte)4);
                        else
                            w.Write((ushort)0xFFFF);
                        if (tipos[i] == 0xE7)
                            w.Write(COLACION);
                        byte[] nombre = Encoding.Unicode.GetBytes(lector.GetName(i));
                        w.Write((byte)(nombre.Length / 2));
                        w.Write(nombre);
                    }

                    foreach (object[] fila in filas)
                    {
                        w.Write((byte)0xD1);
                        for (int i = 0; i < fila.Length; i++)
                        {
                            // Integer values go out as a 4-byte int in this stub whatever the
                            // column holds, unlike SQL Server, which sends each integer column at
                            // its declared size (8 bytes for bigint).
                            if (tipos[i] == 0x26)
                            {
                                w.Write((byte)(fila[i] == DBNull.Value ? 0 : 4));
                                if (fila[i] != DBNull.Value)
                                    w.Write(Convert.ToInt32(fila[i]));
                            }
                            else if (fila[i] == DBNull.Value)
                                w.Write(UInt64.MaxValue);
                            else
                                WritePlp(w, tipos[i] == 0xA5 ? (byte[])fila[i] : Encoding.Unicode.GetBytes(Convert.ToString(fila[i], CultureInfo.InvariantCulture)));
                        }
                    }
                    Done(w, 0x10, filas.Count);
                }
            }
            return m.ToArray();
        }
        catch (Exception ex)
        {
            return Error(ex.Message);
        }
    }

    static void WritePlp(BinaryWriter w, byte[] bytes)
    {
        w.Write((ulong)bytes.Length);
        for (int i = 0; i < bytes.Length; i += 8000)
        {
            int n = Math.Min(8000, bytes.Length - i);
            w.Write(n);
            w.Write(bytes, i, n);
        }
        w.Write(0);
    }

    static byte[] Error(String mensaje)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        byte[] texto = Encoding.Unicode.GetBytes(mensaje);
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + texto.Length + 1 + 1 + 4));
        // Every error here carries number 50000, state 1 and class 16 with SQLite's message,
        // unlike SQL Server, which sends the number, state and severity of the actual error.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)(texto.Length / 2));
        w.Write(texto);
        w.Write((ushort)0);
        w.Write(0);
        Done(w, 0x02, 0);
        return m.ToArray();
    }
}
