/*
 * Maps a dotted IPv4 string to a country and area by binary search over a location database. The
 * database is unzipped from an embedded resource into one byte array when the class is first used.
 * Its header gives the offsets of the first and last 7-byte index records. Each index record holds
 * a start IP and a 3-byte pointer to a location record, whose country and area strings sit inline
 * or behind one or two levels of redirect pointers. Public lookups go through a synchronized cache
 * keyed by the input string, then parse the string, locate the record and decode its strings as
 * GBK.
 */
using System;
using System.Collections;
using System.Text;
using System.IO;
using System.Reflection;
using ICSharpCode.SharpZipLib.Zip;

namespace Galbenia.Web.Common
{
    /// <summary>
    /// IP定位
    /// </summary>
    public static class IPSearcher
    {
        /// <summary>
        /// Marker bytes at the start of a field. Mode 1 means a 3-byte pointer to a place holding
        /// both country and area. Mode 2 means a 3-byte pointer to the country string alone, with
        /// the area read after the pointer.
        /// </summary>
        private const byte REDIRECT_MODE_1 = 0x01;
        private const byte REDIRECT_MODE_2 = 0x02;
        private const int IP_RECORD_LENGTH = 7;//每条IP记录为7字节
        private const string cUnknownCountry = "未知国家";
        private const string cUnknownArea = "未知地区";

        /// <summary>
        /// Strings in the data are null-terminated GBK bytes; if the platform has no GBK code page,
        /// GetEncoding throws and so does the type initializer.
        /// </summary>
        private static System.Text.Encoding GBKEncoding = System.Text.Encoding.GetEncoding("GBK");

        private static byte[] buffer;//文件内容
        /// <summary>
        /// Byte offsets of the first and last index records, read little-endian from header bytes
        /// 0-3 and 4-7.
        /// </summary>
        private static long ipBegin;
        private static long ipEnd;
        /// <summary>
        /// Holds a result for every input string, including those that resolve to the unknown
        /// location, and entries are never removed here. Concurrent misses on the same key may each
        /// run the search, and the last write wins.
        /// </summary>
        private static Hashtable cache = Hashtable.Synchronized(new Hashtable());

        /// <summary>
        /// Runs once before first use. An exception from LoadData or the header reads surfaces as a
        /// TypeInitializationException on this and every later use of the class.
        /// </summary>
        static IPSearcher()
        {
            LoadData();
            ipBegin = ReadLong4(0L);
            ipEnd = ReadLong4(4L);
        }

        private static void LoadData()
        {
            // Only the first entry of the embedded zip is read.
            using(Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Galbenia.Web.Extensions.Resources.IP.dat.zip"))
            using(ZipInputStream zipIn = new ZipInputStream(stream))
            {
                ZipEntry entry;
                while((entry = zipIn.GetNextEntry()) != null)
                {
                    // The buffer is sized from the entry header and filled by a single Read call;
                    // fewer bytes than the header states raises InvalidDataException.
                    buffer = new byte[entry.Size];
                    int size = zipIn.Read(buffer, 0, buffer.Length);
                    if(size != entry.Size) throw new InvalidDataException();
                    return; //一个zip应该只有一个文件
                }
            }
            // Reached only when the archive has no entries.
            throw new InvalidDataException();
        }

        private static IPLocation DoSearchIPLocation(string ip)
        {
            IPLocation location = null;
            if(!String.IsNullOrEmpty(ip))
            {
                string[] arr = ip.Split('.');
                if(arr.Length == 4)
                {
                    byte[] ipList = new byte[4];
                    for(int i = 0; i < ipList.Length; i++)
                    {
                        // Each part is parsed as decimal and only its low 8 bits are kept, so
                        // "300" becomes 44; a non-numeric part makes Int32.Parse throw
                        // FormatException. ipList[0] is the first, most significant part, the same
                        // order ReadIP produces.
                        ipList[i] = (byte)(Int32.Parse(arr[i]) & 0xFF);
                    }

                    // -1 means the address is below the first start IP or above the end IP of the
                    // nearest record.
                    long offset = LocateIP(ipList);
                    if(offset != -1)
                    {
                        location = GetIPLocation(offset);
                    }
                }
            }

            // Null, empty, malformed and unmatched input all fall back to a new unknown-location
            // object rather than null.
            if(location == null)
            {
                location = new IPLocation();
                location.Area = cUnknownArea;
                location.Country = cUnknownCountry;
            }

            return location;
        }

        public static string GetIPLocation(string ip)
        {
            return SearchIPLocation(ip).ToString();
        }

        public static IPLocation SearchIPLocation(string ip)
        {
            IPLocation location = (IPLocation)cache[ip];
            if(location == null)
            {
                location = DoSearchIPLocation(ip);
                cache[ip] = location;
            }
            return location;
        }

        /// <summary>
        /// Decodes the location record at offset: 4 IP bytes, then a country field in one of three
        /// layouts, each followed by an area field read by ReadArea.
        /// </summary>
        private static IPLocation GetIPLocation(long offset)
        {
            IPLocation location = new IPLocation();
            long pos = offset + 4;//略过begin IP
	        byte b = buffer[pos++];//国家记录的第一字节
	        long country;
	        byte cb;
	        // The next 3 bytes point to a country field that may itself start with mode 2; the
	        // area then follows that field, not this record.
	        if(b == REDIRECT_MODE_1)
	        {
		        country = ReadLong3(pos);
		        cb = buffer[country];
		        pos = country + 1;
		        // The country string is behind a second pointer, and the area starts after the
		        // marker byte and 3 pointer bytes at country, hence country + 4.
		        if(cb == REDIRECT_MODE_2)
		        {
			        location.Country = ReadString(ReadLong3(pos));
			        pos = country + 4;
		        }
		        else
		        {
                    int nb;
			        location.Country = ReadString(country, out nb);
			        // Inline country string: the area begins after its nb bytes and the null
			        // terminator.
			        pos = country + nb + 1;
		        }
		        location.Area = ReadArea(pos);
	        }
	        else if(b == REDIRECT_MODE_2)
	        {
		        location.Country = ReadString(ReadLong3(pos));
                // offset + 8 skips the 4 IP bytes, the marker and the 3-byte pointer.
                location.Area = ReadArea(offset + 8);
	        }
	        else
	        {
                pos--;//指向国家记录的第一字节
                int nb;
                location.Country = ReadString(pos, out nb);
                location.Area = ReadArea(pos + nb + 1);
            }

	        return location;
        }

        private static string ReadArea(long offset)
        {
	        byte b = buffer[offset];
            // An area field that starts with either marker is a 3-byte pointer to the string; a
            // zero pointer yields the unknown-area text.
            if(b == REDIRECT_MODE_1 || b == REDIRECT_MODE_2)
	        {
		        long areaOffset = ReadLong3(offset + 1);
		        if(areaOffset == 0)
			        return cUnknownArea;
                else
                {
		            return ReadString(areaOffset);
                }
	        }
	        else
	        {
                return ReadString(offset);
	        }
        }

        private static string ReadString(long offset)
        {
            int nb;
            return ReadString(offset, out nb);
        }

        /// <summary>
        /// Copies bytes from offset up to the zero terminator into a 256-byte scratch array. bytes
        /// gets the count without the terminator, so callers add 1 to step past it; an immediate
        /// zero gives an empty string.
        /// </summary>
        private static string ReadString(long offset, out int bytes)
        {
            byte[] buf = new byte[256];
            bytes = 0;

            bytes = 0;//已读字节数
            buf[bytes] = buffer[offset + bytes];
            while (buf[bytes] != 0) buf[++bytes] = buffer[offset + bytes];

	        if(bytes > 0)
		        return GBKEncoding.GetString(buf, 0, bytes);
	        else
		        return String.Empty;
        }

        /// <summary>
        /// 查找
        /// </summary>
        private static long LocateIP(byte[] ip)
        {
	        long m = 0;
	        int r;
	        byte[] cip = new byte[4];
            ReadIP(ipBegin, cip);
            // An address below the first record's start IP matches no range and yields -1.
            r = CompareIP(ip, cip);
            if(r == 0) return ipBegin;
            else if(r < 0) return -1;

            long i = ipBegin, j = ipEnd;
	        // Keeps start(i) <= ip. With adjacent records the middle is j itself: e.g. i=0, j=7
	        // gives m=7; if ip is below that start, j and m drop back to 0 and the loop ends with
	        // m on record 0.
	        while(i < j)
	        {
		        m = GetMiddleOffset(i, j);
                ReadIP(m, cip);
                r = CompareIP(ip, cip);
		        if(r > 0) i = m;
                else if(r < 0)
                {
			        // Setting j = m would not shrink the range here, so j steps back one record
			        // instead.
			        if(m == j)
			        {
				        j -= IP_RECORD_LENGTH;
				        m = j;
			        }
			        else
			        {
				        j = m;
			        }
		        }
		        else return ReadLong3(m + 4);
	        }

	        // Follows the candidate's pointer to its location record, whose first 4 bytes are the
	        // range's end IP; ip is accepted only if it is not above that end.
	        m = ReadLong3(m + 4);
            ReadIP(m, cip);
            r = CompareIP(ip, cip);
	        if(r <= 0) return m;
	        else return -1;
        }
        
        /// <summary>
        /// for test only
        /// </summary>
        internal static void Dump()
        {
	        // Walks index records from ipBegin up to but not including ipEnd and writes "ip:
	        // location" lines to IP.txt in the current directory. Records that throw go to the
	        // console, then the elapsed ticks and the count written are printed.
	        int t = Environment.TickCount;
	        int n = 0;
            StringBuilder fs = new StringBuilder();
	        byte[] ip = new byte[4];
	        for(long i = ipBegin; i < ipEnd; i += IP_RECORD_LENGTH)
	        {
                ReadIP(i, ip);
                string sip = IP2Str(ip);
                try
                {
	                string sl = GetIPLocation(ReadLong3(i + 4)).ToString();
	                fs.Append(sip).Append(": ").AppendLine(sl);
	                n++;
                }
                catch(Exception exp)
                {
                    Console.WriteLine(sip + " " + exp.Message);
                }
	        }
            Console.WriteLine("费时：" + (Environment.TickCount - t));
            Console.WriteLine("有效记录数：" + n);
            File.WriteAllText("IP.txt",fs.ToString(), Encoding.Default);
        }

        internal static void TestSpeed()
        {
            int t = Environment.TickCount;
            // The same address is looked up each time, so after the first call the time is mostly
            // that of the cache path.
            for (int i = 0; i < 100000; i++)
            {
                GetIPLocation("61.139.2.69");
            }
            Console.WriteLine("费时：" + (Environment.TickCount - t));
        }

        private static string IP2Str(byte[] b4)
        {
            string[] arr = new string[4];
            for(int i = 0; i < arr.Length; i++)
            {
                arr[i] = b4[i].ToString();
            }
            return String.Join(".", arr);
        }

        private static uint IP2Int(byte[] b4)
        {
            uint r = b4[0];
            r |= (uint)b4[1] << 8;
            r |= (uint)b4[2] << 16;
            r |= (uint)b4[3] << 24;
            return r;
        }

        /// <summary>
        /// 读取指定offset的记录中的IP，放入ip
        /// </summary>
        /// <remarks>
        /// IP记录格式：
        /// 前4字节是IP地址，后3字节是国家地区记录的offset，共7字节
        /// </remarks>
        private static void ReadIP(long offset, byte[] ip)
        {
            // Reverses the 4 little-endian bytes so ip[0] is the most significant: stored 04 03 02
            // 01 gives {1,2,3,4}.
            for(int i = 0; i < 4; i++)
            {
                ip[i] = buffer[offset + 3 - i];
            }
        }

        /// <summary>
        /// Compares from the most significant byte and returns the sign of the first difference,
        /// which gives the numeric order of the addresses.
        /// </summary>
        private static int CompareIP(byte[] ip, byte[] beginIP)
        {
	        for(int i = 0; i < 4; i++)
	        {
                int r = CompareByte(ip[i], beginIP[i]);
		        if(r != 0) return r;
	        }
	        return 0;
        }

        /// <summary>
        /// Unsigned byte comparison returning 1, 0 or -1.
        /// </summary>
        private static int CompareByte(byte byte1, byte byte2)
        {
            if((byte1 & 0xFF) > (byte2 & 0xFF))
	            return 1;
            else if((byte1 ^ byte2) == 0)
	            return 0;
            else
	            return -1;
        }

        /// <summary>
        /// Little-endian 32-bit unsigned read; each mask keeps a shifted byte in its own lane so
        /// the long stays non-negative.
        /// </summary>
        private static long ReadLong4(long offset)
        {
	        long ret = 0;
            ret |= (uint)(buffer[offset] & 0xFF);
            ret |= (buffer[offset + 1] << 8) & 0xFF00;
            ret |= (buffer[offset + 2] << 16) & 0xFF0000;
            ret |= (buffer[offset + 3] << 24) & 0xFF000000;
	        return ret;
        }

        /// <summary>
        /// Same for 3 bytes, the width of every pointer in the data, giving offsets up to 0xFFFFFF.
        /// </summary>
        private static long ReadLong3(long offset)
        {
	        long ret = 0;
            ret |= (uint)(buffer[offset] & 0xFF);
            ret |= (buffer[offset + 1] << 8) & 0xFF00;
            ret |= (buffer[offset + 2] << 16) & 0xFF0000;
	        return ret;
        }

        /// <summary>
        /// Offset of the record halfway between two record offsets, rounded down but at least one
        /// record past begin. Begin 0 and end 70 give 10 records, halved to 5, so 35; begin 0 and
        /// end 7 give 7.
        /// </summary>
        private static long GetMiddleOffset(long begin, long end)
        {
            long records = (end - begin) / IP_RECORD_LENGTH;
            records >>= 1;
            if(records == 0) records = 1;
	        return begin + records * IP_RECORD_LENGTH;
        }
    }
}
