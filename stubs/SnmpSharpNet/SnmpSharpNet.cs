// Stand-in for the SnmpSharpNet library, which the NuGet registry here does not serve. It holds only
// the members that NexusClass calls, written from those callers and RFC 1157: a BER-encoded SNMP v1
// GetRequest is sent over UDP and the GetResponse is decoded (INTEGER, Counter32, Gauge32, TimeTicks,
// OCTET STRING, OID, NULL). No answer within the timeout after the retries throws.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SnmpSharpNet
{
    /// <summary>
    /// Only version 1 exists in this stub; SnmpSharpNet's enum also has Ver2 and Ver3.
    /// </summary>
    public enum SnmpVersion { Ver1 = 0 }

    /// <summary>
    /// Only Get is defined here; SnmpSharpNet's PduType also holds GetNext, Set, Response and the
    /// other PDU tags.
    /// </summary>
    public enum PduType { Get = 0xA0 }

    /// <summary>A decoded value: ToString gives the number or the text.</summary>
    public class AsnType
    {
        protected string tekst;
        internal AsnType(string tekst) { this.tekst = tekst; }
        public override string ToString() { return tekst; }
    }

    public class OctetString : AsnType
    {
        public OctetString(string tekst) : base(tekst) { }
    }

    public class IpAddress
    {
        internal IPAddress Adres;
        public IpAddress(string adres) { Adres = IPAddress.Parse(adres); }
    }

    public class AgentParameters
    {
        internal OctetString Community;
        public AgentParameters(OctetString community) { Community = community; }
        public SnmpVersion Version { get; set; }
    }

    public class Vb
    {
        internal string Oid;
        internal Vb(string oid, AsnType value) { Oid = oid; Value = value; }
        public AsnType Value { get; private set; }
    }

    public class VbCollection
    {
        internal List<Vb> Lista = new List<Vb>();
        public void Add(string oid) { Lista.Add(new Vb(oid, new AsnType("Null"))); }
        public Vb this[int index] { get { return Lista[index]; } }
    }

    public class Pdu
    {
        internal PduType Type;
        public Pdu(PduType type) { Type = type; VbList = new VbCollection(); }
        public VbCollection VbList { get; private set; }
        public int ErrorStatus { get; internal set; }
        public int ErrorIndex { get; internal set; }
    }

    public class SnmpV1Packet
    {
        public Pdu Pdu { get; internal set; }
    }

    public class UdpTarget
    {
        private readonly IPEndPoint cel;
        private readonly int timeout;
        private readonly int retry;
        private readonly UdpClient klient = new UdpClient();
        private static int requestId = new Random().Next(1, 0x7fff);

        public UdpTarget(IpAddress peer, int port, int timeout, int retry)
        {
            cel = new IPEndPoint(peer.Adres, port);
            this.timeout = timeout;
            this.retry = retry;
        }

        public SnmpV1Packet Request(Pdu pdu, AgentParameters param)
        {
            int id = ++requestId;
            byte[] zapytanie = Zakoduj(pdu, param, id);
            klient.Client.ReceiveTimeout = timeout;
            for (int proba = 0; proba <= retry; proba++)
            {
                klient.Send(zapytanie, zapytanie.Length, cel);
                try
                {
                    while (true)
                    {
                        IPEndPoint od = null;
                        SnmpV1Packet odpowiedz = Dekoduj(klient.Receive(ref od), id);
                        if (odpowiedz != null) return odpowiedz;
                    }
                }
                catch (SocketException) { }
            }
            // This stub throws TimeoutException after the last try, whereas SnmpSharpNet reports a
            // timed-out request with an SnmpException.
            throw new TimeoutException("SNMP: no answer from " + cel + " after " + (retry + 1) + " tries.");
        }

        public void Close() { klient.Close(); }

        // Message ::= SEQUENCE { version INTEGER, community OCTET STRING, GetRequest-PDU }
        private static byte[] Zakoduj(Pdu pdu, AgentParameters param, int id)
        {
            var lista = new MemoryStream();
            foreach (Vb vb in pdu.VbList.Lista)
                Tlv(lista, 0x30, Polacz(Tlv(0x06, KodujOid(vb.Oid)), Tlv(0x05, new byte[0])));
            byte[] pduBajty = Tlv((byte)pdu.Type, Polacz(KodujInt(id), KodujInt(0), KodujInt(0), Tlv(0x30, lista.ToArray())));
            return Tlv(0x30, Polacz(KodujInt((int)param.Version), Tlv(0x04, Encoding.ASCII.GetBytes(param.Community.ToString())), pduBajty));
        }

        private static SnmpV1Packet Dekoduj(byte[] dane, int id)
        {
            int poz = 0;
            byte[] wiadomosc = Czytaj(dane, ref poz, out byte typ);
            if (typ != 0x30) return null;
            poz = 0;
            Czytaj(wiadomosc, ref poz, out typ); // version
            Czytaj(wiadomosc, ref poz, out typ); // community
            byte[] pduBajty = Czytaj(wiadomosc, ref poz, out typ);
            if (typ != 0xA2) return null;
            poz = 0;
            if (Liczba(Czytaj(pduBajty, ref poz, out typ)) != id) return null;
            var pdu = new Pdu(PduType.Get);
            pdu.ErrorStatus = (int)Liczba(Czytaj(pduBajty, ref poz, out typ));
            pdu.ErrorIndex = (int)Liczba(Czytaj(pduBajty, ref poz, out typ));
            byte[] lista = Czytaj(pduBajty, ref poz, out typ);
            for (int p = 0; p < lista.Length;)
            {
                byte[] vb = Czytaj(lista, ref p, out typ);
                int q = 0;
                string oid = DekodujOid(Czytaj(vb, ref q, out typ));
                byte[] wartosc = Czytaj(vb, ref q, out typ);
                // Each value comes back as a plain AsnType here, whereas SnmpSharpNet gives typed
                // values such as OctetString or Integer32, so a cast of Vb.Value would fail
                // against this stub.
                pdu.VbList.Lista.Add(new Vb(oid, new AsnType(Tekst(typ, wartosc))));
            }
            return new SnmpV1Packet { Pdu = pdu };
        }

        private static string Tekst(byte typ, byte[] w)
        {
            switch (typ)
            {
                case 0x02: return Liczba(w).ToString();
                case 0x41: case 0x42: case 0x43: return (Liczba(w) & 0xFFFFFFFFL).ToString();
                // Every OCTET STRING becomes UTF-8 text here; SnmpSharpNet's OctetString.ToString
                // gives hex for bytes that are not printable.
                case 0x04: return Encoding.UTF8.GetString(w);
                case 0x06: return DekodujOid(w);
                case 0x05: return "Null";
                default: return BitConverter.ToString(w);
            }
        }

        private static long Liczba(byte[] w)
        {
            long x = w.Length > 0 && (w[0] & 0x80) != 0 ? -1 : 0;
            foreach (byte b in w) x = (x << 8) | b;
            return x;
        }

        private static byte[] Czytaj(byte[] dane, ref int poz, out byte typ)
        {
            typ = dane[poz++];
            int dl = dane[poz++];
            if ((dl & 0x80) != 0)
            {
                int n = dl & 0x7F;
                dl = 0;
                for (int i = 0; i < n; i++) dl = (dl << 8) | dane[poz++];
            }
            byte[] w = new byte[dl];
            Array.Copy(dane, poz, w, 0, dl);
            poz += dl;
            return w;
        }

        private static byte[] KodujInt(int x)
        {
            var b = new List<byte>(BitConverter.GetBytes(x));
            b.Reverse();
            while (b.Count > 1 && ((b[0] == 0 && (b[1] & 0x80) == 0) || (b[0] == 0xFF && (b[1] & 0x80) != 0))) b.RemoveAt(0);
            return Tlv(0x02, b.ToArray());
        }

        private static byte[] KodujOid(string oid)
        {
            string[] czesci = oid.Trim('.').Split('.');
            var w = new List<byte> { (byte)(40 * int.Parse(czesci[0]) + int.Parse(czesci[1])) };
            for (int i = 2; i < czesci.Length; i++)
            {
                uint v = uint.Parse(czesci[i]);
                var grupa = new List<byte> { (byte)(v & 0x7F) };
                while ((v >>= 7) > 0) grupa.Insert(0, (byte)(0x80 | (v & 0x7F)));
                w.AddRange(grupa);
            }
            return w.ToArray();
        }

        private static string DekodujOid(byte[] w)
        {
            if (w.Length == 0) return "";
            var s = new StringBuilder((w[0] / 40) + "." + (w[0] % 40));
            uint v = 0;
            for (int i = 1; i < w.Length; i++)
            {
                v = (v << 7) | (uint)(w[i] & 0x7F);
                if ((w[i] & 0x80) == 0) { s.Append('.').Append(v); v = 0; }
            }
            return s.ToString();
        }

        private static byte[] Polacz(params byte[][] czesci)
        {
            var m = new MemoryStream();
            foreach (byte[] c in czesci) m.Write(c, 0, c.Length);
            return m.ToArray();
        }

        private static byte[] Tlv(byte typ, byte[] wartosc)
        {
            var m = new MemoryStream();
            Tlv(m, typ, wartosc);
            return m.ToArray();
        }

        private static void Tlv(MemoryStream m, byte typ, byte[] wartosc)
        {
            m.WriteByte(typ);
            if (wartosc.Length < 0x80) m.WriteByte((byte)wartosc.Length);
            else if (wartosc.Length < 0x100) { m.WriteByte(0x81); m.WriteByte((byte)wartosc.Length); }
            else { m.WriteByte(0x82); m.WriteByte((byte)(wartosc.Length >> 8)); m.WriteByte((byte)wartosc.Length); }
            m.Write(wartosc, 0, wartosc.Length);
        }
    }
}
