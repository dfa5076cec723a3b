using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Suite.Tests.iWebNet
{
    /// <summary>The service started as a user starts it (mono bin/iWebNet.exe), spoken to over HTTP on 127.0.0.1.</summary>
    public sealed class ServiceProcess : IDisposable
    {
        public readonly Process Process;
        public readonly int Port;

        public ServiceProcess()
        {
            string bin = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            var info = new ProcessStartInfo("mono", "iWebNet.exe")
            {
                WorkingDirectory = bin,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                StandardOutputEncoding = Encoding.UTF8
            };
            info.EnvironmentVariables["LANG"] = "C.UTF-8";
            var port = new TaskCompletionSource<int>();
            Process = Process.Start(info);
            // The service logs the port it took from its pool: "已占用21345端口号启动".
            Process.OutputDataReceived += (s, e) =>
            {
                Match m = Regex.Match(e.Data ?? "", "已占用(\\d+)");
                if (m.Success) port.TrySetResult(int.Parse(m.Groups[1].Value));
            };
            Process.BeginOutputReadLine();
            for (int i = 0; i < 300 && !port.Task.IsCompleted && !Process.HasExited; i++) System.Threading.Thread.Sleep(100);
            if (!port.Task.IsCompleted) throw new TimeoutException("the service did not start");
            Port = port.Task.Result;
            for (int i = 0; i < 100 && !Answers(); i++) System.Threading.Thread.Sleep(100);
        }

        bool Answers()
        {
            try { Get(""); return true; } catch (IOException) { return false; } catch (SocketException) { return false; }
        }

        /// <summary>
        /// One HTTP exchange over a plain socket, ended with a reset: the service's port then keeps no
        /// TIME_WAIT entry, which Mono lists as a port in use and so would shrink the service's pool.
        /// </summary>
        public static string Send(int port, string method, string query, string body, string headers = "")
        {
            byte[] data = Encoding.UTF8.GetBytes(body ?? "");
            var client = new TcpClient("127.0.0.1", port);
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] head = Encoding.ASCII.GetBytes(method + " /" + query + " HTTP/1.1\r\nHost: 127.0.0.1:" + port
                    + "\r\n" + headers + "Content-Length: " + data.Length + "\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(data, 0, data.Length);
                var answer = new List<byte>();
                var buffer = new byte[8192];
                int read, end = -1, length = 0;
                while ((end < 0 || answer.Count < end + length) && (read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    answer.AddRange(buffer.Take(read));
                    string text = Encoding.ASCII.GetString(answer.ToArray());
                    if (end < 0 && (end = text.IndexOf("\r\n\r\n")) >= 0)
                    {
                        end += 4;
                        length = int.Parse(Regex.Match(text, "Content-Length: (\\d+)").Groups[1].Value);
                    }
                }
                if (end < 0) throw new IOException("no answer");
                return Encoding.UTF8.GetString(answer.ToArray(), end, length);
            }
            finally
            {
                client.Client.LingerState = new LingerOption(true, 0);
                client.Client.Close();
            }
        }

        public string Get(string query)
        {
            return Send(Port, "GET", query, null);
        }

        /// <summary>POSTs a TBFileCAQuery with the given qrinfo and returns the answer's qrinfo.</summary>
        public JObject Post(object qrinfo)
        {
            string answer = PostRaw(new JObject { ["body"] = new JObject { ["qrinfo"] = JObject.FromObject(qrinfo) } }.ToString());
            return (JObject)JObject.Parse(answer)["body"];
        }

        public string PostRaw(string json)
        {
            return Send(Port, "POST", "", json);
        }

        /// <summary>Ends the service with ?exit=1 and waits for the process.</summary>
        public int Exit()
        {
            try { Get("?exit=1"); } catch (IOException) { }
            Process.WaitForExit(30000);
            return Process.ExitCode;
        }

        public void Dispose()
        {
            if (!Process.HasExited) Exit();
            Process.Dispose();
        }
    }
}
