/*
 * Resolves dotted IPv4 strings to a country and area by binary-searching an IP database that is
 * stored zipped as an assembly resource. The static constructor unpacks the whole database into
 * one byte array and reads the first and last index offsets from its header, and every later read
 * is an offset into that array. SearchIPLocation checks a synchronized cache first. On a miss,
 * DoSearchIPLocation parses the address, LocateIP finds the matching record, and GetIPLocation
 * follows the record's redirect bytes to GBK-encoded country and area strings. Unmatched or
 * unparsable input yields an IPLocation that carries the unknown-country and unknown-area texts.
 */
namespace Galbenia.Web.Common
{
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections;
    using System.IO;
    using System.Reflection;
    using System.Text;

    public static class IPSearcher
    {
        /// <summary>
        /// A mode byte can stand in place of an inline string: mode 1 points to a block holding
        /// both country and area, and mode 2 points to a single string.
        /// </summary>
        private const byte REDIRECT_MODE_1 = 1;
        private const byte REDIRECT_MODE_2 = 2;
        /// <summary>
        /// Each index entry is a 4-byte start address followed by a 3-byte record offset.
        /// </summary>
        private const int IP_RECORD_LENGTH = 7;

        private const string cUnknownCountry = "未知国家";
        private const string cUnknownArea = "未知地区";

        private static Encoding GBKEncoding;
        /// <summary>
        /// The whole decompressed database; LoadData fills it once, and every offset used below
        /// indexes into it.
        /// </summary>
        private static byte[] buffer;
        /// <summary>
        /// Offsets of the first and last index entries, read from header bytes 0-3 and 4-7.
        /// </summary>
        private static long ipBegin;
        private static long ipEnd;

        /// <summary>
        /// Maps an IP string to its resolved IPLocation; Synchronized lets concurrent callers share
        /// it.
        /// </summary>
        private static Hashtable cache;

        static IPSearcher()
        {
            GBKEncoding = Encoding.GetEncoding("GBK");
            cache = Hashtable.Synchronized(new Hashtable());
            // LoadData must run before the header reads below, because those reads index into
            // buffer.
            LoadData();
            ipBegin = ReadLong4(0);
            ipEnd = ReadLong4(4);
        }

        private static void LoadData()
        {
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "Carpa.Web.Extensions.Resources.IP.dat.zip"))
            using (ZipInputStream zis = new ZipInputStream(stream))
            {
                // Only the first zip entry is read, and an archive with no entries throws.
                ZipEntry entry = zis.GetNextEntry();
                if (entry != null)
                {
                    buffer = new byte[entry.Size];
                    // The entry is taken with a single Read call, so a short read throws rather
                    // than leaving the tail of buffer zeroed.
                    int size = zis.Read(buffer, 0, buffer.Length);
                    if (size != entry.Size)
                    {
                        throw new InvalidDataException();
                    }
                }
                else
                {
                    throw new InvalidDataException();
                }
            }
        }

        private static IPLocation DoSearchIPLocation(string ip)
        {
            IPLocation result = null;
            if (!string.IsNullOrEmpty(ip))
            {
                string[] items = ip.Split('.');
                if (items.Length == 4)
                {
                    byte[] address = new byte[4];
                    for (int i = 0; i < address.Length; i++)
                    {
                        // The mask keeps only the low byte, so an octet of 300 becomes 44; a
                        // non-numeric octet makes int.Parse throw.
                        address[i] = (byte)(int.Parse(items[i]) & 0xFF);
                    }
                    // -1 means the address lies before the first indexed range or past the end of
                    // the range that was found.
                    long offset = LocateIP(address);
                    if (offset != -1)
                    {
                        result = GetIPLocation(offset);
                    }
                }
            }

            if (result == null)
            {
                result = new IPLocation();
                result.Area = cUnknownArea;
                result.Country = cUnknownCountry;
            }
            return result;
        }

        public static string GetIPLocation(string ip)
        {
            return SearchIPLocation(ip).ToString();
        }

        public static IPLocation SearchIPLocation(string ip)
        {
            // Hashtable rejects null keys, so null bypasses the cache and goes straight to the
            // unknown fallback.
            if (ip == null)
            {
                return DoSearchIPLocation(ip);
            }
            // Every distinct string is stored, including those that resolved to unknown. Two
            // threads that miss at the same time both compute the result, and the later write
            // replaces the earlier one.
            IPLocation location = (IPLocation)cache[ip];
            if (location == null)
            {
                location = DoSearchIPLocation(ip);
                cache[ip] = location;
            }
            return location;
        }

        /// <summary>
        /// offset points at a record: 4 bytes of end address, then country and area data.
        /// offsetForCountry skips the address and then reads the mode byte.
        /// </summary>
        private static IPLocation GetIPLocation(long offset)
        {
            IPLocation location = new IPLocation();
            long offsetForCountry = offset + 4;
            byte redirectMode = buffer[offsetForCountry++];
            switch (redirectMode)
            {
                case REDIRECT_MODE_1:
                    // In mode 1, both strings live at countryOffset. That block can itself begin
                    // with mode 2, in which case the country pointer takes 1+3 bytes before the
                    // area starts.
                    long countryOffset = ReadLong3(offsetForCountry);
                    redirectMode = buffer[countryOffset];
                    offsetForCountry = countryOffset + 1;
                    if (redirectMode == REDIRECT_MODE_2)
                    {
                        location.Country = ReadString(ReadLong3(offsetForCountry));
                        offsetForCountry = countryOffset + 4;
                    }
                    else
                    {
                        int strlength;
                        location.Country = ReadString(countryOffset, out strlength);
                        // The country is inline here, so the area begins right after the string
                        // and its zero terminator.
                        offsetForCountry = countryOffset + strlength + 1;
                    }
                    location.Area = ReadArea(offsetForCountry);
                    break;
                case REDIRECT_MODE_2:
                    location.Country = ReadString(ReadLong3(offsetForCountry));
                    // Mode 2 redirects only the country, so the area follows 4 address bytes, 1
                    // mode byte and 3 pointer bytes, which puts it at offset + 8.
                    location.Area = ReadArea(offset + 8);
                    break;
                default:
                    // This byte is not a mode byte, so step back one and read it as the first
                    // character of the string.
                    offsetForCountry--;
                    int length;
                    location.Country = ReadString(offsetForCountry, out length);
                    location.Area = ReadArea(offsetForCountry + length + 1);
                    break;
            }
            return location;
        }

        /// <summary>
        /// The area is either inline or a 3-byte pointer after a mode byte; a zero pointer maps to
        /// the unknown-area text.
        /// </summary>
        private static string ReadArea(long offset)
        {
            byte redirect = buffer[offset];
            if (redirect == REDIRECT_MODE_1 || redirect == REDIRECT_MODE_2)
            {
                long areaOffset = ReadLong3(offset + 1);
                if (areaOffset == 0)
                {
                    return cUnknownArea;
                }

                return ReadString(areaOffset);
            }
            return ReadString(offset);
        }

        private static string ReadString(long offset)
        {
            int dummy;
            return ReadString(offset, out dummy);
        }

        /// <summary>
        /// Copies bytes up to the zero terminator into a 256-byte scratch array and decodes them as
        /// GBK. bytes receives the length without the terminator, and callers add 1 to step past
        /// it.
        /// </summary>
        private static string ReadString(long offset, out int bytes)
        {
            byte[] buf = new byte[256];
            bytes = 0;
            bytes = 0;

            buf[bytes] = buffer[offset + bytes];
            while (buf[bytes] != 0)
            {
                bytes++;
                buf[bytes] = buffer[offset + bytes];
            }

            if (bytes > 0)
            {
                return GBKEncoding.GetString(buf, 0, bytes);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the offset of the record whose range contains ip. The first entry is checked up
        /// front, so addresses below it fail at once. The loop narrows ipb..ipe over the index
        /// entries by start address. GetMiddleOffset always advances at least one entry, and when
        /// the midpoint equals ipe the upper bound is pulled back by one entry so the loop keeps
        /// shrinking.
        /// </summary>
        private static long LocateIP(byte[] ip)
        {
            long offset = 0;
            int res;
            byte[] beginIp = new byte[4];
            ReadIP(ipBegin, beginIp);
            res = CompareIP(ip, beginIp);
            if (res == 0)
            {
                return ipBegin;
            }
            else if (res < 0)
            {
                return -1;
            }

            long ipb = ipBegin, ipe = ipEnd;
            while (ipb < ipe)
            {
                offset = GetMiddleOffset(ipb, ipe);
                ReadIP(offset, beginIp);
                res = CompareIP(ip, beginIp);
                if (res > 0)
                {
                    ipb = offset;
                }
                else if (res < 0)
                {
                    if (offset == ipe)
                    {
                        ipe -= IP_RECORD_LENGTH;
                        offset = ipe;
                    }
                    else
                    {
                        ipe = offset;
                    }
                }
                else
                {
                    return ReadLong3(offset + 4);
                }
            }

            // After the loop, the record of the last entry examined is checked. Its stored end
            // address must be at or above ip; otherwise the address falls in a gap and -1 is
            // returned.
            offset = ReadLong3(offset + 4);
            ReadIP(offset, beginIp);
            res = CompareIP(ip, beginIp);
            if (res <= 0)
            {
                return offset;
            }
            return -1;
        }

        /// <summary>
        /// Walks every index entry from ipBegin to ipEnd and writes "address: location" lines to
        /// IP.txt. It prints the elapsed ticks and the number of entries that resolved. An entry
        /// whose lookup throws is printed and skipped.
        /// </summary>
        internal static void Dump()
        {
            int begin = Environment.TickCount;
            int records = 0;
            StringBuilder sb = new StringBuilder();
            byte[] address = new byte[4];
            for (long i = ipBegin; i < ipEnd; i += IP_RECORD_LENGTH)
            {
                ReadIP(i, address);
                string ip = IP2Str(address);
                try
                {
                    string ipLocation = GetIPLocation(ReadLong3(i + 4)).ToString();
                    sb.Append(ip).Append(": ").AppendLine(ipLocation);
                    records++;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ip + " " + ex.Message);
                }
            }
            Console.WriteLine("费时：" + (Environment.TickCount - begin));
            Console.WriteLine("有效记录数：" + records);
            File.WriteAllText("IP.txt", sb.ToString(), Encoding.Default);
        }

        /// <summary>
        /// Times 100000 lookups of one address; after the first, each lookup is served from the
        /// cache.
        /// </summary>
        internal static void TestSpeed()
        {
            int begin = Environment.TickCount;
            for (int i = 0; i < 100000; i++)
            {
                GetIPLocation("203.0.113.69");
            }
            Console.WriteLine("费时：" + (Environment.TickCount - begin));
        }

        private static string IP2Str(byte[] b4)
        {
            string[] items = new string[4];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = b4[i].ToString();
            }
            return string.Join(".", items);
        }

        /// <summary>
        /// Packs b4[0] into the low byte, so [1,2,3,4] gives 0x04030201.
        /// </summary>
        private static uint IP2Int(byte[] b4)
        {
            uint v = b4[0];
            v |= ((uint)b4[1]) << 8;
            v |= ((uint)b4[2]) << 16;
            v |= ((uint)b4[3]) << 24;
            return v;
        }

        /// <summary>
        /// Addresses are stored little-endian; reversing the bytes puts the first dotted octet in
        /// ip[0], which is the order CompareIP expects.
        /// </summary>
        private static void ReadIP(long offset, byte[] ip)
        {
            for (int i = 0; i < 4; i++)
            {
                ip[i] = buffer[offset + 3 - i];
            }
        }

        /// <summary>
        /// Compares octet by octet from the most significant one, which matches numeric address
        /// order.
        /// </summary>
        private static int CompareIP(byte[] ip, byte[] beginIP)
        {
            for (int i = 0; i < 4; i++)
            {
                int r = CompareByte(ip[i], beginIP[i]);
                if (r != 0)
                    return r;
            }
            return 0;
        }

        /// <summary>
        /// C# bytes are unsigned, so this is a plain 0-255 comparison that returns 1, 0 or -1.
        /// </summary>
        private static int CompareByte(byte byte1, byte byte2)
        {
            if ((byte1 & 0xFF) > (byte2 & 0xFF))
                return 1;
            else if ((byte1 ^ byte2) == 0)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// Little-endian 32-bit read. Building the value in a long keeps values of 0x80000000 and
        /// above positive.
        /// </summary>
        private static long ReadLong4(long offset)
        {
            long v = 0;
            v |= (((long)buffer[offset + 0]) & 0xFF);
            v |= ((((long)buffer[offset + 1]) << 8) & 0xFF00);
            v |= ((((long)buffer[offset + 2]) << 16) & 0xFF0000);
            v |= ((((long)buffer[offset + 3]) << 24) & 0xFF000000);
            return v;
        }

        /// <summary>
        /// Little-endian 24-bit read, which is the width of every pointer in the file.
        /// </summary>
        private static long ReadLong3(long offset)
        {
            long v = 0;
            v |= (((long)buffer[offset + 0]) & 0xFF);
            v |= ((((long)buffer[offset + 1]) << 8) & 0xFF00);
            v |= ((((long)buffer[offset + 2]) << 16) & 0xFF0000);
            return v;
        }

        /// <summary>
        /// Returns the start of the entry halfway between begin and end, rounded down but never
        /// less than one entry past begin. For example, begin 0 and end 70 give 10 entries, half is
        /// 5, so the offset is 35. With end 7, half is 0, raised to 1, so the offset is 7.
        /// </summary>
        private static long GetMiddleOffset(long begin, long end)
        {
            long records = (end - begin) / IP_RECORD_LENGTH;
            records >>= 1;
            if (records == 0)
                records = 1;
            return begin + records * IP_RECORD_LENGTH;
        }
    }

    public class IPLocation
    {
        public string Country;
        public string Area;

        /// <summary>
        /// Trims both parts and joins them with a space. The area is left out only when it exactly
        /// equals the literal below, leading space included, because the comparison happens before
        /// trimming.
        /// </summary>
        public override string ToString()
        {
            string result = Country.Trim();
            if (Area != " CZ88.NET")
            {
                result += " " + Area.Trim();
            }
            return result;
        }
    }
}
