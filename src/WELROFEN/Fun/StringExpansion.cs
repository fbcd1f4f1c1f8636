/*
 * Extension methods on strings, objects, byte arrays, dates and Int64 values for validating input,
 * cutting substrings between markers, converting text to numbers with a caller-supplied fallback,
 * hex/Base64/URL encoding, reversible scrambling, byte-pattern search and Unix-second timestamps.
 * Most methods are standalone, but several call one another: toInt32 falls back to toFloat,
 * toIntArr parses through toInt32, Mid routes to MidUnsafe, toTimeEncrypt/toTimeDecrypt build on
 * toNumEncrypt/toNumDecrypt, and the RC4+XOR pair wraps the XOR methods inside the RC4 ones. The
 * only shared state is the static HexDigits table, which is only read. Each decrypt method must be
 * given the same interval, password or encoding that its encrypt counterpart used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Timers;
using System.Web;
using System.Web.Security;
using System.Windows.Forms;
using System.Xml;
using System.Security.Cryptography;

namespace WELROFEN.Fun {
    /// <summary>
    /// 字符串扩展类
    /// </summary>
    public static class StringExpansion {
        #region 检验对象
        /// <summary>
        /// 检验字符串是否为Null或空
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool isNullOrEmpty(this string s) {
            return string.IsNullOrEmpty(s);
        }
        /// <summary>
        /// 是否是标准用户名 字母+数字+下划线
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool isUserName(this string s) {
            // In .NET, \w matches Unicode letters, digits and underscore, so Chinese characters
            // also pass. The + rejects the empty string, and a null argument makes IsMatch throw.
            Regex re = new System.Text.RegularExpressions.Regex(@"^\w+$");
            return re.IsMatch(s);
        }
        /// <summary>
        /// 是否是标准密码
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool isPassword(this string s) {
            // [!-~] is the printable ASCII range from '!' to '~'. It excludes space and all
            // non-ASCII characters, and an empty string fails because of the +.
            Regex re = new System.Text.RegularExpressions.Regex(@"^[!-~]+$");
            return re.IsMatch(s);
        }
        #endregion

        #region 字符串转换
        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="s"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FormatWith(this string s, params object[] args) {
            // Placeholders such as {0} index into args, and an index past the end of args throws
            // FormatException.
            return string.Format(s, args);
        }
        /// <summary>
        /// 截取字符串长度
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len">长度</param>
        /// <param name="flag">结尾是否显示......省略</param>
        /// <returns></returns>
        public static string cutString(this string str, int len, bool flag) {
            // A null or empty string, or a non-positive length, yields an empty string rather than
            // an exception.
            if (str == null || str.Length == 0 || len <= 0) {
                return string.Empty;
            }
            int slen = str.Length;
            //遇到汉字递减截取长度
            int i = 0;
            // Each character with a code above 128 lowers len by one, which also shrinks the loop
            // bound. For example, "中文abc" with len 4: at i=0 len drops to 3, at i=1 len drops to
            // 2, then the loop stops at i=2, giving "中文".
            for (; i < len && i < slen; i++) {
                if (str[i] > 128) {
                    len--;
                }
            }
            // i stops short of the string length only when the string was actually cut. Otherwise
            // the whole string is returned without "..." even when flag is true.
            if (i < slen) {
                if (!flag) {
                    return str.Substring(0, i);
                } else {
                    return str.Substring(0, i) + "...";
                }
            } else {
                return str;
            }
        }
        /// <summary>
        /// 字符串左边N位
        /// </summary>
        /// <param name="s"></param>
        /// <param name="i">N位</param>
        /// <returns></returns>
        public static string left(this string s, int i) {
            // Substring throws ArgumentOutOfRangeException when i is negative or greater than the
            // string length.
            return s.Substring(0, i);
        }
        /// <summary>
        /// 从此字符的左边截取，返回截取的左边字符串.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="str">超找范围字符串</param>
        /// <returns></returns>
        public static string toLeft(this string s, string str) {
            // Delegates with rightToleft false, so the first occurrence of str is used.
            return toLeft(s, str, false);
        }
        /// <summary>
        /// 从此字符的左边截取，返回截取的左边字符串.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="str">超找范围字符串</param>
        /// <param name="rightToleft">是否从右开始</param>
        /// <returns></returns>
        public static string toLeft(this string s, string str, bool rightToleft) {
            int n;
            // With rightToleft the last occurrence is used. For "a-b-c" and "-", the result is
            // "a-b" instead of "a". The string overloads of IndexOf/LastIndexOf compare using the
            // current culture.
            if (rightToleft) {
                n = s.LastIndexOf(str);
            } else {
                n = s.IndexOf(str);
            }

            // A missing marker gives "", and a marker at position 0 also gives "" through
            // Substring(0, 0).
            if (n < 0) {
                return "";
            } else {
                return s.Substring(0, n);
            }
        }
        /// <summary>
        /// 字符串右边N位
        /// </summary>
        /// <param name="s"></param>
        /// <param name="i">N位</param>
        /// <returns></returns>
        public static string right(this string s, int i) {
            // Takes the last i characters, and throws when i exceeds the length or is negative.
            return s.Substring(s.Length - i, i);
        }
        /// <summary>
        /// 从此字符的右边截取，返回截取的右边字符串.
        /// </summary>
        /// <param name="s"></param>
        /// <param name="str">超找范围字符串</param>
        /// <returns></returns>
        public static string toRight(this string s, string str) {
            // Finds the first occurrence and returns everything after it. For example, "key=value"
            // with "=" gives "value", and a missing marker gives "".
            int n = s.IndexOf(str);
            string temp = n < 0 ? "" : s.Substring(n + str.Length);
            return temp;
        }
        /// <summary>
        /// 用于提取字符串中两个字符串之前字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="leftstr"></param>
        /// <param name="rightstr"></param>
        /// <returns></returns>
        public static string toBetween(this string str, string leftstr, string rightstr) {
            int left = str.IndexOf(leftstr);
            // start is computed even when leftstr is missing, but end is then forced to -1 so the
            // method returns "". rightstr is searched only after the end of leftstr. For example,
            // "<a>x</a>" with "<a>" and "</a>" gives "x".
            int start = left + leftstr.Length, end = left < 0 ? -1 : str.IndexOf(rightstr, start);
            if (end < 0) { return ""; }
            string result = str.Substring(start, end - start);
            return result;

        }
        /// <summary>
        /// 用于提取字符串中两个字符串之前字符串 组
        /// </summary>
        /// <param name="str"></param>
        /// <param name="leftstr"></param>
        /// <param name="rightstr"></param>
        /// <returns></returns>
        public static List<string> toBetweenArr(this string str, string leftstr, string rightstr) {
            // Collects every left/right pair in order. For "[1][2]" with "[" and "]": start=0,
            // end=2, "1" is added; the next start is 3, end=5, "2" is added; then no further "["
            // is found, so the result is ["1","2"].
            List<string> li = new List<string>();
            int start = str.IndexOf(leftstr);
            int leftl = leftstr.Length;
            int end = 0;
            string result = "";
            while (start != -1) {
                end = str.IndexOf(rightstr, start + leftl);
                // An opening marker without a closing marker ends the scan, and pairs collected so
                // far are kept.
                if (end == -1) {
                    break;
                }
                result = str.Substring(start + leftl, end - start - leftl);
                li.Add(result);
                // The next opening marker is searched from one past the closing marker's first
                // character.
                start = str.IndexOf(leftstr, end + 1);
            }
            return li;
        }

        /// <summary>
        /// 翻转输出,如1234变成4321
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string toReverse(this string str) {
            // Builds the reversed string by reading chars from the end, so "1234" becomes "4321".
            char[] chars = str.ToCharArray();
            System.Text.StringBuilder sb = new StringBuilder();
            for (int i = 0; i < chars.Length; i++) {
                sb.Append(chars[chars.Length - 1 - i]);
            }
            return sb.ToString();
        }
        //专供Mid()调用,可防止错误
        private static string MidUnsafe(string s, string s1, string s2) {
            // An empty source, or both markers empty, returns the source unchanged. This lenient
            // variant returns the input instead of "" in several cases where Mid(s, s1, s2)
            // returns "".
            if (s == "" || (s1 == "" && s2 == "")) { return s; }
            int locat;
            int locat1;
            locat = 0;
            locat1 = 0;
            //取s1到s2的中间字符
            if (s1 == "" && s2 != "") {
                locat = s.IndexOf(s2, 0);
                if (locat >= 0) {
                    return s.Substring(0, locat);
                } else {
                    return s;
                }
            } else if (s1 != "" && s2 == "") {
                locat = s.IndexOf(s1, 0);
                if (locat >= 0) {
                    return s.Substring(locat + s1.Length);
                } else {
                    return s;
                }
            } else if (s1 != "" && s2 != "") {
                // Both markers given: if the left marker is missing, extraction starts at 0. For
                // example, "abc]d" with "[" and "]" gives "abc", and a right marker at 0 or
                // missing gives "".
                locat = s.IndexOf(s1, 0);
                if (locat < 0) {
                    locat = 0;
                    locat1 = s.IndexOf(s2, locat);
                    if (locat1 > 0) {
                        return s.Substring(locat, locat1 - locat);
                    } else {
                        return "";
                    }
                } else {
                    // With the left marker found but no right marker, the remainder after the left
                    // marker is returned. For example, "x[ab" gives "ab".
                    locat = locat + s1.Length;
                    locat1 = s.IndexOf(s2, locat);
                    if (locat1 < 0) {
                        return s.Substring(locat);
                    }
                    if (locat1 == 0) {
                        return "";
                    }
                    return s.Substring(locat, locat1 - locat);
                }
            }
            return s;
        }
        /// <summary>
        /// 截取字符串中两个字符串中间的值
        /// </summary>
        /// <param name="s">原始字符串</param>
        /// <param name="s1">字符串1</param>
        /// <param name="s2">字符串2</param>
        /// <returns></returns>
        public static string Mid(this string s, string s1, string s2) {
            // The strict variant returns "" for any empty argument or a missing left marker.
            if (s == "" || s1 == "" || s2 == "") { return ""; }
            int locat = s.IndexOf(s1);
            if (locat < 0) { return ""; }
            locat = locat + s1.Length;
            int locat1 = s.IndexOf(s2, locat);
            // locat1 <= locat covers both a missing right marker (-1) and an empty span. For
            // example, "a[]c" gives "" while "a[b]c" gives "b".
            if (locat1 <= locat) { return ""; }
            return s.Substring(locat, locat1 - locat);
        }
        /// <summary>
        /// 截取字符串中两个字符串中间的值
        /// </summary>
        /// <param name="s">原始字符串</param>
        /// <param name="s1">字符串1</param>
        /// <param name="s2">字符串2</param>
        /// <param name="mo">模式 true安全模式 false不安全模式</param>
        /// <returns></returns>
        public static string Mid(this string s, string s1, string s2, bool mo) {
            // mo selects strict Mid when true and the lenient MidUnsafe when false.
            if (mo) {
                return Mid(s, s1, s2);
            } else {
                return MidUnsafe(s, s1, s2);
            }
        }
        /// <summary>
        /// 获取域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetDomainName(this string url) {
            string strPM = "";
            MatchCollection mcs = Regex.Matches(url, @"(?<=https?://)[\w\.]+[^/]");
            // Each match overwrites strPM, so when several URLs occur the last match is returned.
            foreach (Match match in mcs) {
                strPM = match.ToString();
            }
            return strPM;
        }
        /// <summary>
        /// XML转DataSet
        /// </summary>
        /// <param name="xmlStr"></param>
        /// <returns></returns>
        public static DataSet toDataSet(this string xmlStr) {
            DataSet ds = null;
            using (StringReader sri = new StringReader(xmlStr)) {
                using (XmlTextReader xrd = new XmlTextReader(sri)) {
                    // A null XmlResolver stops the reader from resolving external resources such
                    // as DTDs or entities while reading.
                    xrd.XmlResolver = null;
                    ds = new DataSet();
                    // ReadXml infers tables and columns from the XML. Malformed XML throws out of
                    // this method, and the using blocks still dispose both readers.
                    ds.ReadXml(xrd);
                }
            }
            return ds;
        }
        /// <summary>
        /// 字符串数组用分隔符连接
        /// </summary>
        /// <param name="s"></param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string toJoin(this string[] s, string separator) {
            // Wraps string.Join, which writes null array elements as empty text.
            return string.Join(separator, s);
        }
        #endregion

        #region 转换数据类型
        /// <summary>
        /// 转换为Int类型
        /// </summary>
        /// <param name="str">字符</param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static int toInt32(this string str, int defValue) {
            // Rejects empty input, trimmed text of 11 or more characters, and anything not shaped
            // like an optional minus, digits and an optional "." tail. The length rule means
            // "-2147483648" returns defValue.
            if (string.IsNullOrEmpty(str) || str.Trim().Length >= 11 || !Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$")) {
                return defValue;
            }

            int rv;
            // TryParse uses the untrimmed string, and surrounding whitespace is accepted by the
            // default integer style.
            if (Int32.TryParse(str, out rv))
                return rv;

            try {
                // Reached for decimal text. For example, "12.7" fails TryParse, toFloat returns
                // 12.7, and Convert.ToInt32 rounds it to 13; a midpoint such as 12.5 rounds to the
                // even value 12.
                return Convert.ToInt32(str.toFloat(defValue));
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 将字符串转换为长整数
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static Int64 toInt64(this string str, Int64 defValue) {
            // Allows up to 19 trimmed characters. Convert.ToInt64 parses integers only, so "1.5"
            // passes the regex but ends in the catch and returns defValue.
            if (string.IsNullOrEmpty(str) || str.Trim().Length > 19 || !Regex.IsMatch(str.Trim(), @"^([-]|[0-9])[0-9]*(\.\w*)?$"))
                return defValue;

            try {
                return Convert.ToInt64(str);
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 字符串转int数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int[] toIntArr(this string str) {
            // Every run of non-digits becomes a space, so minus signs and decimal points act as
            // separators. For example, "a12,-3.5" becomes " 12 3 5", then the array [12,3,5].
            Regex rx = new Regex("[^0-9]+");
            string[] sa = rx.Replace(str, " ").Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Each piece goes through toInt32 with default 0, so runs of 11 or more digits, or
            // values above int range such as "9999999999", become 0.
            return (from s in sa select toInt32(s, 0)).ToArray();
        }
        /// <summary>
        /// 字符串转int数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int[] toIntArr(this string str, int min, int max) {
            // Keeps values within the inclusive range min..max, in their original order.
            return (from s in toIntArr(str) where s >= min && s <= max select s).ToArray();
        }
        /// <summary>
        /// 字符串转int数组
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static int[] toIntArr(this string str, string area) {
            // area is a comma-separated list whose entries are not trimmed.
            string[] arr = area.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Matching compares the number's string form, so an area entry "05" or " 3" never
            // matches. For example, "1 2 3" with area "1,3" gives [1,3].
            return (from s in toIntArr(str) where arr.Contains(s.ToString()) select s).ToArray();
        }

        /// <summary>
        /// 转换为float类型
        /// </summary>
        /// <param name="strValue">原字符</param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static float toFloat(this string strValue, float defValue) {
            // Null input or more than 10 characters returns defValue before any parsing.
            if ((strValue == null) || (strValue.Length > 10)) {
                return defValue;
            }

            float intValue = defValue;
            if (strValue != null) {
                // Text that fails this shape check keeps defValue. float.TryParse then reads the
                // text using the current culture's number format.
                bool IsFloat = System.Text.RegularExpressions.Regex.IsMatch(strValue, @"^([-]|[0-9])[0-9]*(\.\w*)?$");
                if (IsFloat) {
                    if (!float.TryParse(strValue, out intValue)) { intValue = defValue; }
                }
            }
            return intValue;
        }
        /// <summary>
        /// 转换为double类型
        /// </summary>
        /// <param name="s"></param>
        /// <param name="defValue"></param>
        /// <returns></returns>
        public static double toDouble(this string s, double defValue) {
            try {
                return Convert.ToDouble(s);
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 是否是日期
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static bool IsDateTime(this string s) {
            try {
                // Convert.ToDateTime returns DateTime.MinValue for a null string, so null is
                // reported as a date. Parsing follows the current culture.
                Convert.ToDateTime(s);
            } catch {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 字符串转日期
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static DateTime toDateTime(this string s) {
            // Throws FormatException for text that cannot be parsed; there is no fallback here.
            return Convert.ToDateTime(s);
        }
        /// <summary>
        /// 对象转换为Int类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static int toInt32(this object str, int defValue) {
            try {
                // Convert.ToInt32 maps null to 0 and rounds fractional numbers to the nearest
                // even. Any cast, format or overflow failure returns defValue.
                return Convert.ToInt32(str);
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 对象转换为decimal类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static decimal toDecimal(this object str, decimal defValue) {
            try {
                // Same pattern as the int version: null gives 0, and any conversion failure
                // returns defValue.
                return Convert.ToDecimal(str);
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 对象转换为double类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static double toDouble(this object str, double defValue) {
            try {
                // Same pattern as the int version: null gives 0, and any conversion failure
                // returns defValue.
                return Convert.ToDouble(str);
            } catch {
                return defValue;
            }
        }
        /// <summary>
        /// 对象转换为float类型
        /// </summary>
        /// <param name="str"></param>
        /// <param name="defValue">如果转换失败的默认值</param>
        /// <returns></returns>
        public static float toFloat(this object str, float defValue) {
            try {
                // Same pattern as the int version: null gives 0, and any conversion failure
                // returns defValue.
                return Convert.ToSingle(str);
            } catch {
                return defValue;
            }
        }
        #endregion

        #region 字符串编码转换
        /// <summary>
        /// 字符串转成 UTF-8 字节数组
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] toBin(this string s) {
            return toBin(s, Encoding.UTF8);
        }
        /// <summary>
        /// 字符串转成字节数组
        /// </summary>
        /// <param name="s"></param>
        /// <param name="encoding">字符编码</param>
        /// <returns></returns>
        public static byte[] toBin(this string s, Encoding encoding) {
            // A null encoding falls back to UTF-8.
            if (encoding == null) { encoding = Encoding.UTF8; }
            return encoding.GetBytes(s);
        }
        /// <summary>
        /// 字符串转Hex
        /// </summary>
        /// <param name="s"></param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string toStrToHex(this string s, string separator) {
            List<string> li = new List<string>();
            // Each UTF-16 char becomes its uppercase hex code without zero padding. For example,
            // "A1" gives "41" and "31", and '中' gives "4E2D". With an empty separator the pieces
            // cannot be split apart again, so hexToStr needs a real separator.
            foreach (char c in s.ToCharArray()) {
                li.Add("{0:X}".FormatWith(Convert.ToInt32(c)));
            }

            return string.Join(separator, li.ToArray());
        }
        /// <summary>
        /// 字符串转Hex
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toStrToHex(this string s) {
            return toStrToHex(s, "");
        }
        public static string hexToStr(this string s, char separator) {

            StringBuilder builder = new StringBuilder();
            // Each separated piece is parsed as base 16 and turned back into a character. For
            // example, "41 31" with ' ' gives "A1". An empty piece, such as from a trailing
            // separator, makes the parse throw.
            foreach (string str in s.Split(new char[] { separator })) {
                builder.Append(char.ConvertFromUtf32(Convert.ToInt32(str, 0x10)));
            }
            return builder.ToString();
        }
        /// <summary>
        /// HEX字符串转byte[]
        /// </summary>
        /// <param name="HexString"></param>
        /// <returns></returns>
        public static byte[] hexToByte(this string HexString) {
            // All non-hex characters, separators included, are removed first. For example, "0A-ff
            // 1" becomes "0Aff1": five digits give a two-byte buffer {0x0A, 0xFF}, and the odd
            // trailing digit is dropped.
            string hexString = Regex.Replace(HexString, "[^A-Fa-f0-9]+", "");
            int length = hexString.Length;
            // Fewer than two hex digits returns null, not an empty array.
            if (length < 2) {
                return null;
            }
            byte[] buffer = new byte[length / 2];
            int bufferIndex = 0;
            for (int index = 0; index < length - 1; index += 2) {
                buffer[bufferIndex] = (byte)short.Parse(hexString.Substring(index, 2), NumberStyles.HexNumber);
                bufferIndex++;
            }
            return buffer;
        }
        #endregion

        #region 编码加密处理
        //****************************字符串编码处理区段*********************
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toBase64Encrypt(this string s) {
            // Encoding.Default depends on the runtime and machine, so encoding and decoding must
            // run where the default code page is the same.
            return Convert.ToBase64String(Encoding.Default.GetBytes(s));
        }
        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toBase64Decrypt(this string s) {
            return Encoding.Default.GetString(Convert.FromBase64String(s));
        }
        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="EncodeName">字符编码</param>
        /// <returns></returns>
        public static string toBase64Encrypt(this string s, string EncodeName) {
            // Encoding.GetEncoding throws ArgumentException for an unknown encoding name.
            return Convert.ToBase64String(Encoding.GetEncoding(EncodeName).GetBytes(s));
        }
        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="EncodeName">字符编码</param>
        /// <returns></returns>
        public static string toBase64Decrypt(this string s, string EncodeName) {
            return Encoding.GetEncoding(EncodeName).GetString(Convert.FromBase64String(s));
        }
        /// <summary>
        /// 编码 UTF8
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toUrlEncode(this string s) {
            // HttpUtility.UrlEncode writes spaces as '+' and percent-encodes other reserved
            // characters from their UTF-8 bytes.
            return HttpUtility.UrlEncode(s, Encoding.UTF8);
        }
        /// <summary>
        /// 解码 UTF8
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toUrlDecode(this string s) {
            return HttpUtility.UrlDecode(s, Encoding.UTF8);
        }
        /// <summary>
        /// 编码
        /// </summary>
        /// <param name="s"></param>
        /// <param name="EncodeName">字符编码</param>
        /// <returns></returns>
        public static string toUrlEncode(this string s, string EncodeName) {
            return HttpUtility.UrlEncode(s, Encoding.GetEncoding(EncodeName));
        }
        /// <summary>
        /// 解码
        /// </summary>
        /// <param name="s"></param>
        /// <param name="EncodeName">字符编码</param>
        /// <returns></returns>
        public static string toUrlDecode(this string s, string EncodeName) {
            return HttpUtility.UrlDecode(s, Encoding.GetEncoding(EncodeName));
        }
        /// <summary>
        /// AES 加密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <returns></returns>
        public static string toAES_Encrypt(this string s, string pws) {
            return WELROFEN.Fun.Hash.AES_Encrypt(s, pws);
        }

        /// <summary>
        /// AES 解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <returns></returns>
        public static string toAES_Decrypt(this string s, string pws) {
            return WELROFEN.Fun.Hash.AES_Decrypt(s, pws);
        }
        /// <summary>
        /// XOR加密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="wz">几个间隔插入一个干扰字符</param>
        /// <returns></returns>
        public static string toXorEncrypt(this string s, int wz) {
            byte[] b = new byte[4];
            (new RNGCryptoServiceProvider()).GetBytes(b);
            // The Random is seeded from four cryptographic random bytes, so each call produces
            // different interference characters.
            Random r = new Random(BitConverter.ToInt32(b, 0));
            //干扰字符串
            char[] gr_str = s.ToCharArray();
            List<string> li = new List<string>();
            char gr_char = 'a';
            // wz must be positive, since i % 0 throws. A key character is inserted before
            // positions 0, wz, 2·wz and so on, so the output has n + ceil(n / wz) chars.
            for (int i = 0; i < gr_str.Length; i++) {
                //每隔指定长度出现一次干扰字符
                if (i % wz == 0) {
                    // Next(20, 25) has an exclusive upper bound, so key characters are codes 20 to
                    // 24.
                    gr_char = (char)r.Next(20, 25);
                    li.Add(gr_char.ToString());
                }
                // Each original char is XORed with the most recently inserted key. For example,
                // with wz=3, "abcdef" becomes k1, a^k1, b^k1, c^k1, k2, d^k2, e^k2, f^k2.
                li.Add(((char)(gr_str[i] ^ gr_char)).ToString());
            }
            return string.Join("", li.ToArray());
        }
        /// <summary>
        /// XOR解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="wz">间隔插入一个干扰字符的长度,与加密一致</param>
        /// <returns></returns>
        public static string toXorDecrypt(this string s, int wz) {
            char[] gr_str = s.ToCharArray();
            List<string> li = new List<string>();
            char gr_char = 'a';
            for (int i = 0; i < gr_str.Count(); i++) {
                // Each group is one key plus wz data characters, so positions 0, wz+1, 2·(wz+1)
                // and so on are read as keys and XORed chars are restored until the next key. wz
                // must match the value used to encrypt.
                if (i % (wz + 1) == 0) {
                    gr_char = gr_str[i];
                } else {
                    li.Add(((char)(gr_str[i] ^ gr_char)).ToString());
                }
            }
            return string.Join("", li.ToArray());
        }
        /// <summary>
        /// XOR加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toXorEncrypt(this string s) {
            // The default interval of 3 must pair with toXorDecrypt(s), which also uses 3.
            return toXorEncrypt(s, 3);
        }
        /// <summary>
        /// XOR解密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toXorDecrypt(this string s) {
            return toXorDecrypt(s, 3);
        }
        /// <summary>
        /// Rc4Hex加密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <returns></returns>
        public static string toRc4Encrypt(this string s, string pws) {
            return RC4Crypto.RC4.Encrypt(s, pws);
        }
        /// <summary>
        /// Rc4Hex解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <returns></returns>
        public static string toRc4Decrypt(this string s, string pws) {
            return RC4Crypto.RC4.Decrypt(s, pws);
        }
        /// <summary>
        /// Rc4Hex+Xor加密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <param name="wz">干扰字符间隔</param>
        /// <returns></returns>
        public static string toRc4XorEncrypt(this string s, string pws, int wz) {
            // XOR scrambling runs first and RC4 wraps its output.
            return toRc4Encrypt(toXorEncrypt(s, wz), pws);
        }
        /// <summary>
        /// Rc4Hex+Xor解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="pws">密码</param>
        /// <param name="wz">干扰字符间隔</param>
        /// <returns></returns>
        public static string toRc4XorDecrypt(this string s, string pws, int wz) {
            // Undoes the layers in reverse order, RC4 first and then XOR, with the same password
            // and interval.
            return toXorDecrypt(toRc4Decrypt(s, pws), wz);
        }
        /// <summary>
        /// Md5加密
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toMd5(this string s) {
            // FormsAuthentication hashes the string's UTF-8 bytes with MD5 and returns hex.
            // ToUpper guarantees uppercase digits.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(s, "MD5").ToUpper();
        }
        /// <summary>
        /// 字符转时间
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toTimeDecrypt(this string s) {
            // Expects the 14-digit yyyyMMddHHmmss text produced by toTimeEncrypt. For example,
            // "20240102030405" is rebuilt as "2024-01-02 03:04:05", and a shorter result makes
            // Substring throw.
            s = s.toNumDecrypt();
            return s.Substring(0, 4) + "-" + s.Substring(4, 2) + "-" + s.Substring(6, 2) + " " + s.Substring(8, 2) + ":" + s.Substring(10, 2) + ":" + s.Substring(12, 2);
        }
        /// <summary>
        /// 时间转字符
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string toTimeEncrypt(this DateTime t) {
            // Formats the date as 14 digits and scrambles them with toNumEncrypt.
            return t.ToString("yyyyMMddHHmmss").toNumEncrypt();
        }

        /// <summary>
        /// 数字简单加密
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string toNumEncrypt(this string t) {
            // Digits 1–6 are first swapped for letters F–A, while 0, 7, 8, 9 stay as they are.
            t = t.Replace("1", "F").Replace("2", "E").Replace("3", "D").Replace("4", "C").Replace("5", "B").Replace("6", "A");
            string u = "A";
            int v = 10;
            // The number of 'A's (original '6's) modulo 3 picks the character shift (10, 9 or 11)
            // and the suffix (A, B or C) that tells the decoder which shift was used.
            int num = (from c in t where 'A' == c select c).Count();
            switch (num % 3) {
                case 0:
                    v = 10;
                    u = "A";
                    break;

                case 1:
                    v = 9;
                    u = "B";
                    break;

                default:
                    v = 11;
                    u = "C";
                    break;
            }
            string s = "";
            char[] chArray = t.ToCharArray();
            for (int i = 0; i < chArray.Length; i++) {
                // For example, "16" becomes "FA". It has one 'A', so v=9 and u="B"; 'F'+9='O' and
                // 'A'+9='J', giving "OJB".
                s = s + ((char)(chArray[i] + v));
            }
            return (s + u);
        }
        /// <summary>
        /// 数字简单解密
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string toNumDecrypt(this string t) {
            // The last character holds the shift selector. Any value other than A, B or C keeps
            // the shift at 11.
            string str = t.Substring(t.Length - 1);
            int u = 11;
            switch (str) {
                case "A":
                    u = 10;
                    break;

                case "B":
                    u = 9;
                    break;

                case "C":
                    u = 11;
                    break;
            }
            string s = "";
            char[] chArray = t.ToCharArray();
            // The selector character is skipped. Subtracting the shift restores the letters, and
            // the Replace chain maps them back to digits. For example, "OJB" becomes "FA", then
            // "16".
            for (int i = 0; i < (chArray.Length - 1); i++) {
                s = s + ((char)(chArray[i] - u));
            }
            return (s.Replace("F", "1").Replace("E", "2").Replace("D", "3").Replace("C", "4").Replace("B", "5").Replace("A", "6"));
        }
        /// <summary>
        /// hex交换 12AB 交换为 AB12
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string toHexSwap(this string s) {
            List<string> li = new List<string>();
            // Splits on single spaces and swaps the first two characters of each item. For
            // example, "12 AB" becomes "21 BA". Any characters after the second are dropped, and
            // an item shorter than two characters throws.
            foreach (string item in s.Split(new char[] { ' ' })) {
                li.Add(item.Substring(1, 1) + item.Substring(0, 1));
            }

            return string.Join(" ", li.ToArray());
        }
        /// <summary>
        /// 转换指定为Hex字符
        /// </summary>
        /// <param name="HexString"></param>
        /// <returns></returns>
        public static byte[] toHexToByte1(this string HexString) {
            string[] chars = HexString.Split(new char[] { ' ' });
            // The last split item is ignored. This fits the trailing-space output of toHexString:
            // "0A FF " splits into "0A", "FF", "", giving two bytes. Convert.ToByte with base 16
            // accepts the "0x" prefix.
            byte[] returnBytes = new byte[chars.Length - 1];
            for (int i = 0; i < chars.Length - 1; i++) {
                returnBytes[i] = Convert.ToByte("0x" + chars[i], 16);
            }
            return returnBytes;
        }
        /// <summary>
        /// A lookup table of accepted hex characters in both cases, used only by toHexToByteArray.
        /// </summary>
        static char[] HexDigits = new char[] { '0', '1', '2', '3', '4',
                '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F',
                'a', 'b', 'c', 'd', 'e', 'f' };
        /// <summary>
        /// A linear scan over the small digit table.
        /// </summary>
        static bool CharInArray(char aChar, char[] charArray) {
            return Array.Exists(charArray, a => a == aChar);
        }
        /// <summary>
        /// 字符串当成hex处理
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] toHexToByteArray(this string s) {
            StringBuilder sb = new StringBuilder(s.Length);
            // Keeps only hex digits, so spaces and other separators disappear before pairing.
            foreach (char c in s) {
                if (CharInArray(c, HexDigits))
                    sb.Append(c);
            }
            s = sb.ToString();
            int length;
            // An odd digit count adds one extra byte for the lone last digit.
            if (s.Length % 2 == 1)
                length = s.Length / 2 + 1;
            else
                length = s.Length / 2;
            byte[] result = new byte[length];
            for (int i = 0; i < length - 1; i++) {
                result[i] = Convert.ToByte(s.Substring(2 * i, 2), 16);
            }
            // The final byte takes one or two digits. For example, "A1 B" is filtered to "A1B" and
            // gives {0xA1, 0x0B}. Empty input gives an empty array.
            if (length > 0)
                result[length - 1] = Convert.ToByte(s.Substring(2 * (length - 1), s.Length % 2 == 1 ? 1 : 2), 16);
            return result;
        }

        //****************************字节数组处理区段*********************

        /// <summary>
        /// byte[]转字符串
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string toStr(this Byte[] b, Encoding encoding) {
            // A null encoding falls back to UTF-8.
            if (encoding == null) { encoding = Encoding.UTF8; }
            return (encoding.GetString(b));
        }
        /// <summary>
        /// byte[]转字符串 使用UTF8编码方式
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string toStr(this Byte[] b) {
            return (b.toStr(Encoding.UTF8));
        }
        /// <summary>
        /// 字节转文件
        /// </summary>
        /// <param name="b"></param>
        /// <param name="FilePath"></param>
        /// <returns></returns>
        public static bool toFile(this Byte[] b, string FilePath) {
            // FileMode.Create replaces an existing file. Any failure, such as a bad path or a null
            // array, is reported as false, and the using declaration still disposes the stream.
            try {
                using FileStream fs = new FileStream(FilePath, FileMode.Create);

                fs.Write(b, 0, b.Length);

                fs.Close();

                return (true);
            } catch { return (false); }
        }
        /// <summary>
        /// byte[]转换hex
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string toHexString(this byte[] data) {

            StringBuilder builder = new StringBuilder((data.Length) * 3);
            foreach (byte b in data) {

                // Each byte becomes two hex digits followed by a space, then the text is
                // uppercased. For example, {0x0A, 0xFF} gives "0A FF " with a trailing space,
                // which toHexToByte1 expects.
                builder.Append(Convert.ToString(b, 16).PadLeft(2, '0').PadRight(3, ' '));
            }

            return builder.ToString().ToUpper();

        }
        /// <summary>
        /// 寻找字符所在的指定字节
        /// </summary>
        /// <param name="b"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int indexOf(this byte[] b, byte[] value, int startIndex) {

            // Returns -1 for a null array, for a startIndex at or past the end, and for a pattern
            // longer than the array. startIndex must not be negative.
            if (b == null || b.Length <= startIndex) { return -1; }
            if (value == null || b.Length < value.Length) { return -1; }
            int i = -1;
            int j = -1;
            for (i = startIndex; i < b.Length; i++) {
                // The scan stops once fewer bytes remain than the pattern needs.
                if (b.Length < value.Length + i) { break; }
                // A mismatch leaves j below value.Length. An empty pattern leaves j at 0, which
                // equals its length, so startIndex is returned. For example, {1,2,3,2,3} searched
                // for {2,3} from 2 gives 3.
                for (j = 0; j < value.Length; j++) {
                    if (b[i + j] != value[j]) { break; }
                }
                if (j == value.Length)
                    return i;
            }

            return -1;
        }

        public static int indexOf(this byte[] b, byte[] value) {

            return indexOf(b, value, 0);
        }
        public static int indexOf(this byte[] b, string value, int startIndex) {

            // The text pattern is encoded as UTF-8 through toBin before the byte search.
            return indexOf(b, value.toBin(), startIndex);
        }


        #endregion

        #region c#转换为js 时间戳
        /// <summary>
        /// c#转换为js 时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static Int64 toTimestamp(this DateTime time) {
            // ToUniversalTime treats an Unspecified kind as local time. The constant is subtracted
            // from the tick count, and division by 10,000,000 ticks per second truncates to whole
            // seconds.
            return (time.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
        }
        /// <summary>
        /// js时间戳转c#
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns></returns>
        public static DateTime toDateTime(this Int64 timestamp) {
            // The epoch start is converted to local time using the machine's current time zone, so
            // the returned DateTime is local time.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Seconds are turned into ticks at 10,000,000 per second and added to the local epoch.
            long lTime = timestamp * 10000000;
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow);
        }
        #endregion
    }
}
