/*
 * Gathers network helpers behind one lazily created shared instance: TCP reachability and local
 * port checks, lookup of the process that owns a local port, public IP and location lookups,
 * traceroute-based public IP discovery, HTTP GET and POST, ping statistics and SMTP sending.
 * Several methods start a hidden cmd.exe or netstat process, redirect its output and parse the
 * text. Lookups that fetch web pages swallow every exception and return placeholder values or
 * null, so callers see failure only through those values. IpCityFromTracert chains IpTracert with
 * CityFromIp138, and pingAve builds its verdict from the ping overload that takes a timeout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WELROFEN.Fun
{ 
    /// <summary>
    /// 网络类
    /// </summary>
    public class NetWork
    {
        static NetWork _class;
        public NetWork() { }
        public static NetWork Instance()
        {
            if (_class == null) _class = new NetWork();
            return _class;
        }

        /// <summary>
        /// Returns the same lazily created object as Instance().
        /// </summary>
        public static NetWork I
        {
            get
            {
                if (_class == null) _class = new NetWork();
                return _class;
            }
        }

        /// <summary>
        /// 检查端口是否打开(或检查是否联网)(如果成功,则程序已打开或网以连接)
        /// </summary>
        /// <param name="host">IP地址</param>
        /// <param name="port">端口</param>
        /// <returns>成功 为真,失败 为假(有问题)</returns>
        public bool portCheck(string host, int port)
        {
            bool isOpen = false;
            // Any failure, whether name resolution, refusal or timeout, lands in the empty catch
            // and leaves isOpen false.
            try
            { 
                using System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                // Connect blocks until the handshake succeeds or fails, and the socket is IPv4
                // only, so the host must resolve to an IPv4 address.
                socket.Connect(host, port);
                socket.Close();
                isOpen = true;
            }
            catch
            { }
            return isOpen;
        }


        /// <summary>
        /// 检查本机端口是否被使用
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public bool portCheck(int port)
        {
            //实例化一个系统进程的对象
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            //调用命令显示监听端口
            p.StartInfo = new System.Diagnostics.ProcessStartInfo("netstat", "-an");
            //不显示窗口运行监听程序
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            // The output is read in full below before the process is closed. Lowercasing it lets
            // "tcp" and "udp" match whatever case netstat prints.
            p.StartInfo.RedirectStandardOutput = true;
            p.Start();
            //输出的结果转换为小写字符并赋式给变量
            string gc = p.StandardOutput.ReadToEnd().ToLower();
            //获取本机的网络信息
            System.Net.IPAddress[] ips = System.Net.Dns.GetHostAddresses(System.Net.Dns.GetHostName());
            //存放字符的集合
            List<string> _ip = new List<string>();
            //置入127.0.0.1的集合中
            _ip.Add("127.0.0.1");
            //置入0.0.0.0的集合中
            _ip.Add("0.0.0.0");
            // 获取本机网络IP的数量并置入集合

            for (int i = 0; i < ips.Length; i++)
            {
                _ip.Add(ips[i].ToString());
            }
            //封装返回结果
            bool b = false;
            //循环查找
            for (int i = 0; i < _ip.Count; i++)
            {
                //文本中检查是否存在这个字符
                if (gc.IndexOf("tcp    " + _ip[i] + ":" + port.ToString() + " ") >= 0 || gc.IndexOf("udp    " + _ip[i] + ":" + port.ToString() + " ") >= 0)
                {
                    //结果为真
                    b = true;
                    //结束循环
                    break;
                }
            }
            //关掉连接
            p.Close();
            // b is true when some candidate appears in the netstat text as "tcp" or "udp", four
            // spaces, then address:port and a space, so port 80 does not match 8080. The
            // four-space gap must match netstat's column spacing exactly.
            return b;
        }

        /// <summary>
        /// 获取本机端口的进程PID
        /// </summary>
        /// <param name="port"></param>
        /// <returns></returns>
        public int portPID(int port)
        {
            // Stays -1 when no TCP line has a local address ending in a colon plus the port.
            int pid = -1;
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.RedirectStandardError = true;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // Writing "exit" after the command makes the shell terminate, so the ReadLine loop
            // below reaches end of stream and gets null.
            p.StandardInput.WriteLine("netstat -ano");
            p.StandardInput.WriteLine("exit");
            // Runs of whitespace become single commas so the columns can be split; a TCP line then
            // reads Proto, Local Address, Foreign Address, State and PID at indices 0 to 4.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("\\s+", System.Text.RegularExpressions.RegexOptions.Compiled);
            string line = null;
            while ((line = p.StandardOutput.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.StartsWith("TCP", StringComparison.OrdinalIgnoreCase))
                {
                    line = reg.Replace(line, ",");
                    string[] arr = line.Split(new char[] { ',' });
                    if (arr[1].EndsWith(":" + port.ToString()))
                    {
                        pid = int.Parse(arr[4]);
                        break;
                    }
                }
            }
            p.Close();
            return pid;
        }

        /// <summary>
        /// 获取本机网络IP和地址（从百度获取）
        /// </summary>
        /// <returns></returns>
        public string[] IpCityFromBaidu1()
        {
            // Returned unchanged when the download fails or the marker is not found, so the caller
            // gets the placeholder pair.
            string[] ret = { "未知", "未知" };
            string str = "";
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Encoding = Encoding.UTF8;
            try
            {
                str = wc.DownloadString("http://www.baidu.com/s?wd=ip");
            }
            catch
            {
                return ret;
            }
            // Group 1 captures the dotted IPv4 address after the marker, and group 2 captures the
            // rest of that line, since "." does not match a newline.
            System.Text.RegularExpressions.Regex search = new System.Text.RegularExpressions.Regex(@"本机IP:&nbsp;(\d+\.\d+\.\d+\.\d+)</span>(.*)");
            System.Text.RegularExpressions.MatchCollection M = search.Matches(str);
            if (M.Count > 0)
            {
                ret[0] = M[0].Groups[1].Value.Trim();
                // Results are capped at 15 characters for the address and 50 for the location
                // text.
                if (ret[0].Length > 15) ret[0] = ret[0].Substring(0, 15);
                ret[1] = M[0].Groups[2].Value.Trim();
                if (ret[1].Length > 50) ret[1] = ret[1].Substring(0, 50);  
            }
            return ret;
        }
        public string[] IpCityFromBaidu()
        {
            string ipstr = "未知";
            string ipaddress = "未知";
            System.Net.WebClient wc = new System.Net.WebClient();
            wc.Encoding = Encoding.UTF8;
            try
            {
                string str = wc.DownloadString("http://www.baidu.com/s?wd=ip");
                // Group 2 takes non-whitespace characters, spaces and "<", so it stops at the
                // first tab or line break.
                System.Text.RegularExpressions.Match _match = System.Text.RegularExpressions.Regex.Match(str, @"本机IP:&nbsp;(\d+\.\d+\.\d+\.\d+)</span>([\S <]+)");
                // Unlike IpCityFromBaidu1, a page without the marker raises no exception: the
                // failed Match yields empty group values, so two empty strings are returned. The
                // placeholder pair comes back only when the download or another step throws.
                ipstr = _match.Groups[1].Value;
                if (ipstr.Length > 15) ipstr = ipstr.Substring(0, 15);
                ipaddress = _match.Groups[2].Value.Trim();
                if (ipaddress.Length > 50) ipaddress = ipaddress.Substring(0, 50);
                return new string[] { ipstr, ipaddress };
            }
            catch
            {
                return new string[] { ipstr, ipaddress };
            }
        }

        /// <summary>
        /// 获取本机网络IP和地址（从ip138获取）
        /// </summary>
        /// <returns></returns>
        public string[] IpCityFromIp138()
        {
            string ipstr = "未知";
            string ipaddress = "未知";
            System.Net.WebClient wc = new System.Net.WebClient();
            try
            {
                // No Encoding is set here, so the page is decoded with WebClient's default rather
                // than UTF-8 as in the other lookups. Address and location are whatever
                // StringExpansion.Mid returns between the given markers.
                string str = wc.DownloadString("http://iframe.ip138.com/ic.asp");
                ipstr = Fun.StringExpansion.Mid(str, "您的IP是：[", "]");
                ipaddress = Fun.StringExpansion.Mid(str, "来自：", "</center>");
            }
            catch
            {
                return new string[] { ipstr, ipaddress };
            }
            return new string[] { ipstr, ipaddress };
        }

        /// <summary>
        /// 通过IP查询该IP所在位置(数据源ip138)
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public string CityFromIp138(string IP)
        {
            string value = "未知";
            System.Net.WebClient wc = new System.Net.WebClient();
            try
            {
                // The IP is inserted into the query string exactly as given, with no escaping.
                string str = wc.DownloadString(string.Format("http://www.ip138.com/ips138.asp?ip={0}&action=2", IP));
                // On success the value is the text StringExpansion.Mid returns between the marker
                // and "</li>"; any exception leaves the placeholder.
                value = Fun.StringExpansion.Mid(str, "本站主数据：", "</li>");
            }
            catch
            {
                return value;
            }
            return value;
        }

        /// <summary>
        /// 获取本机网络IP和地址（从tracert程序路由信息中，查找公网IP，然后再取归属地）
        /// </summary>
        /// <returns></returns>
        public string[] IpCityFromTracert()
        {
            // Takes the last three hop addresses and returns the first one not starting with
            // "192.168" or "127.0", paired with its location. Returns null when IpTracert fails or
            // every candidate starts with one of those prefixes.
            List<string> iplist = IpTracert(3); 
            if (iplist == null) return null;
            foreach (string ip in iplist)
            {
                if (!ip.StartsWith("192.168") && !ip.StartsWith("127.0"))
                {
                    return new string[] { ip, CityFromIp138(ip) };
                }
            }
            return null;  
        }

        /// <summary>
        /// 利用Windows自带的tracert.exe程序来获取IP
        /// </summary>
        /// <param name="target_name"></param>
        /// <param name="maximum_hops"></param>
        /// <returns></returns>
        public List<string> IpTracert(string target_name, int maximum_hops)
        {
            // The target is written straight into a command line typed into cmd.exe, so it is
            // limited to letters, digits, dots, hyphens and colons. Anything else, or null,
            // returns null without starting a process.
            if (target_name == null || !System.Text.RegularExpressions.Regex.IsMatch(target_name, @"^[A-Za-z0-9.\-:]+$"))
            {
                return null;
            }
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = "cmd.exe";
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.RedirectStandardInput = true;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            try
            {
                p.Start();
                // -d skips name lookups, -w 1 sets a 1 ms reply wait, and -h caps the hop count at
                // maximum_hops.
                p.StandardInput.WriteLine(string.Format("tracert {0} -d -w 1 -h {1}", target_name, maximum_hops));
                p.StandardInput.WriteLine("exit");
                // Waits up to 30 seconds for cmd.exe to exit before reading the output.
                p.WaitForExit(30000);
                string strRst = p.StandardOutput.ReadToEnd();
                p.Close();
                // Every dotted IPv4 address in the output is collected, including the one in the
                // header line, which is why the hop addresses are taken from the end.
                System.Text.RegularExpressions.Regex objReg = new System.Text.RegularExpressions.Regex(@"\d+\.\d+\.\d+\.\d+");
                System.Text.RegularExpressions.MatchCollection objCol = objReg.Matches(strRst);
                List<string> iplist = new List<string>();
                // There must be more matches than hops. The loop then copies the last maximum_hops
                // matches in output order; for example, 5 matches with 3 hops gives indices 2, 3
                // and 4. Otherwise the method returns null.
                if (objCol.Count > maximum_hops)
                {
                    for (int i = maximum_hops; i > 0; i--)
                    {
                        iplist.Add(objCol[objCol.Count - i].Value);
                    }
                    return iplist;
                }
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 利用Windows自带的tracert.exe程序来获取IP（默认目标www.baidu.com）
        /// </summary>
        /// <param name="maximum_hops"></param>
        /// <returns></returns>
        public List<string> IpTracert(int maximum_hops)
        {
            // Uses a fixed host as the trace target.
            return IpTracert("www.baidu.com", maximum_hops);
        }

        /// <summary>
        /// 利用Windows自带的tracert.exe程序来获取IP（默认目标www.baidu.com,路由2）
        /// </summary>
        /// <returns></returns>
        public List<string> IpTracert()
        {
            // Defaults to two hops.
            return IpTracert("www.baidu.com", 2);
        }

        /// <summary>
        /// 获取网页源代码(编码utf-8)
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string getHtml(string url)
        {
            // Resolves to the encoding overload, which adds the 30000 ms timeout.
            return getHtml(url, "utf-8");
        }

        /// <summary>
        /// 获取网页源代码(编码utf-8)
        /// </summary>
        /// <param name="url"></param> 
        /// <param name="timeout"></param>
        /// <returns></returns> 
        public static string getHtml(string url, int timeout)
        {
            return getHtml(url, "utf-8", timeout);
        }

        /// <summary>
        /// 获取网页源代码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static string getHtml(string url, string encoding)
        {
            // Fixes the timeout at 30000 ms.
            return getHtml(url, encoding, 30000);
        }

        /// <summary>
        /// 获取网页源代码
        /// </summary>
        /// <param name="url"></param> 
        /// <param name="encoding">编码</param>
        /// <param name="timeout">超时时间(毫秒)</param>
        /// <returns></returns> 
        public static string getHtml(string url, string encoding, int timeout)
        {
            System.IO.StreamReader sr = null;
            System.Net.HttpWebRequest req = null;
            System.Net.WebResponse response = null;
            try
            {
                // The cast fails for URLs whose scheme is not http or https. That exception, like
                // an unknown encoding name or a timeout, is caught and turned into null.
                req = (System.Net.HttpWebRequest)(System.Net.WebRequest.Create(url));
                req.KeepAlive = true;
                req.AllowAutoRedirect = true;
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                req.Timeout = timeout;
                // The timeout covers waiting for the response, and redirects are followed
                // automatically.
                response = (System.Net.HttpWebResponse)(req.GetResponse());
                sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding));
                return sr.ReadToEnd();
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // The finally block runs after the return value has been read. It closes the
                // reader, aborts the request and closes the response whether or not the call
                // succeeded.
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }
                if (req != null)
                {
                    req.Abort();
                    req = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
        }

        /// <summary>
        /// 提交数据到服务器并返回文本(编码utf-8,超时30秒)
        /// </summary>
        /// <param name="url"></param> 
        /// <param name="data">数据(keywork=2112&amp;keyboard=21300)</param>
        /// <returns></returns>
        public static string postHtml(string url, string data)
        {
            // The encoding defaults to utf-8; the overload below fixes the timeout at 30 seconds.
            return postHtml(url, "utf-8", data);
        }


        /// <summary>
        /// 提交数据到服务器并返回文本(超时30秒)
        /// </summary>
        /// <param name="url"></param> 
        /// <param name="encoding">编码</param>
        /// <param name="data">数据(keywork=2112&amp;keyboard=21300)</param>
        /// <returns></returns> 
        public static string postHtml(string url, string encoding, string data)
        {
            System.IO.StreamReader sr = null;
            System.Net.HttpWebRequest req = null;
            System.Net.WebResponse response = null;
            System.IO.Stream myRequestStream = null;
            string Html;
            try
            {
                // data is sent as is, so it must already be URL-encoded form text such as
                // key=value&key2=value2.
                byte[] bytearr = Encoding.GetEncoding(encoding).GetBytes(data);
                req = (System.Net.HttpWebRequest)(System.Net.WebRequest.Create(url));
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.KeepAlive = true;
                req.AllowAutoRedirect = true;
                req.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)";
                req.Timeout = 30000;
                // ContentLength must equal the byte count written below. It is set before
                // GetRequestStream because HttpWebRequest rejects a length change once the request
                // stream has been obtained.
                req.ContentLength = bytearr.Length;
                myRequestStream = req.GetRequestStream();
                myRequestStream.Write(bytearr, 0, bytearr.Length);
                myRequestStream.Close();
                response = (System.Net.HttpWebResponse)(req.GetResponse());
                sr = new System.IO.StreamReader(response.GetResponseStream(), Encoding.GetEncoding(encoding));
                Html = sr.ReadToEnd();
                return Html;
            }
            catch (Exception exc)
            {
                // Any failure, including an unknown encoding name, leaves Html null, and that null
                // is returned after the finally block.
                Html = null;
                exc.ToString();
            }
            finally
            {
                // The stream was already closed after writing; closing it here also covers the
                // case where Write threw first.
                if (myRequestStream != null)
                {
                    myRequestStream.Close();
                    myRequestStream.Dispose();
                    myRequestStream = null;
                }
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                    sr = null;
                }
                if (req != null)
                {
                    req.Abort();
                    req = null;
                }
                if (response != null)
                {
                    response.Close();
                    response = null;
                }
            }
            return Html;
        }

        /// <summary>
        /// PING指定机器指定时间
        /// </summary>
        /// <param name="hostNameOrAddress"></param> 
        /// <returns></returns>
        public List<long> ping(string hostNameOrAddress, int timeout, int count)
        {
            // The result always has count entries in send order. Each entry is the round-trip time
            // in milliseconds for a successful reply, or -1 for a non-success status or an
            // exception.
            List<long> outlist = new List<long>();
            using System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            System.Net.NetworkInformation.PingOptions options = new System.Net.NetworkInformation.PingOptions();
            options.DontFragment = true;
            // A one-byte payload with DontFragment keeps each probe minimal.
            byte[] buffer = new byte[1];
            for (int i = 0; i < count; i++)
            {
                try
                {
                    System.Net.NetworkInformation.PingReply reply = pingSender.Send(hostNameOrAddress, timeout, buffer, options);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        outlist.Add(reply.RoundtripTime);
                        continue;
                    }
                }
                catch
                { }
                 outlist.Add(-1);
            }
            return outlist;
        }

        /// <summary>
        /// PING 结果 小于0则连不同 等于0则小于设定延时 大于0则ping的平均时间
        /// </summary>
        /// <param name="hostNameOrAddress"></param>
        /// <param name="RoundtripTime"></param>
        /// <returns></returns>
        public int pingAve(string hostNameOrAddress, long RoundtripTime)
        {
            // Sends five pings with a 300 ms timeout. For example, with RoundtripTime 40 and times
            // {-1, -1, 50, 60, 70}, there are two failures and no fast replies, so the average of
            // 50, 60 and 70, which is 60.0, is passed to StringExpansion.toInt32 with 0 as the
            // second argument.
            List<long> outlist = ping(hostNameOrAddress, 300, 5);
            int failed = outlist.Count(t => t < 0);
            int fast = outlist.Count(t => t >= 0 && t < RoundtripTime);
            // Three failures out of five return -1 before the fast-reply test; three replies below
            // RoundtripTime then return 0.
            if (failed >= 3) return -1;
            if (fast >= 3) return 0;
            // Only replies above 0 ms enter the average, so a 0 ms reply counts as fast in the
            // test above but is left out here; with none above 0 ms the average is 0.
            return StringExpansion.toInt32(outlist.Where(t => t > 0).DefaultIfEmpty().Average(), 0);
        }


        /// <summary>
        /// PING指定机器
        /// </summary>
        /// <param name="hostNameOrAddress"></param> 
        /// <returns></returns>
        public List<long> ping(string hostNameOrAddress, int count)
        {
            List<long> outlist = new List<long>();
            using System.Net.NetworkInformation.Ping pingSender = new System.Net.NetworkInformation.Ping();
            for (int i = 0; i < count; i++)
            {
                try
                {
                    // Uses the default Send overload, so the timeout and payload are Ping's own
                    // defaults; failures follow the same -1 convention as the other overload.
                    System.Net.NetworkInformation.PingReply reply = pingSender.Send(hostNameOrAddress);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                    {
                        outlist.Add(reply.RoundtripTime);
                        continue;
                    }
                }
                catch
                { }
                outlist.Add(-1);
            }
            return outlist;
        }


        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="host">发送邮件服务器</param>
        /// <param name="username">发送方邮箱账号</param>
        /// <param name="password">发送方邮箱密码</param>
        /// <param name="mailAddress">要接收的邮箱账号</param>
        /// <param name="subject">邮件标题</param>
        /// <param name="body">邮件内容</param> 
        public void mailSend(string host, string username, string password, string mailAddress, string subject, string body, bool IsBodyHtml = true)
        {
            var client = new System.Net.Mail.SmtpClient();  //实例化一个SmtpClient  
            client.Host = host;    //获取发件人的邮箱的smtp服务器  
            // Credentials is assigned after UseDefaultCredentials is set to true, and that later
            // assignment is the one the client uses.
            client.UseDefaultCredentials = true;
            client.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
            client.Credentials = new System.Net.NetworkCredential(username, password);    //用户身份验证  
 
            //创建邮件信息  
            var msg = new System.Net.Mail.MailMessage();    // 创建实例化邮件类
            // The sender address is username, so username must be a valid e-mail address or
            // MailAddress throws.
            msg.From = new System.Net.Mail.MailAddress(username);   //发送方  
            // Only one recipient is added.
            msg.To.Add(mailAddress);      //接收方  
            msg.Subject = subject;    //邮件标题  
            msg.Body = body;     //邮件内容   
            msg.SubjectEncoding = Encoding.UTF8; //邮件标题编码  
            msg.BodyEncoding = Encoding.UTF8; //邮件内容编码  
            msg.Priority = System.Net.Mail.MailPriority.High;//邮件优先级  
            // IsBodyHtml defaults to true, so body is treated as HTML unless false is passed.
            // Sending is synchronous and not wrapped in any try, so SMTP and authentication errors
            // reach the caller.
            msg.IsBodyHtml = IsBodyHtml;
            //发送  
            client.Send(msg);  
        }

    }

}
